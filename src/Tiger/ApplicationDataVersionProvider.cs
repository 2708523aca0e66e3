namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger
{
    using System;
    using System.Diagnostics;

    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Interfaces;
    using DRAVEVIO.PCM.PCMInterfaces;

    /// <summary>
    /// The application data version bound not in Product Dll, but in the AD Resources file itself.
    /// In case of SCL import the information, whether IED type should be re-read or not,
    /// would be lost. 
    /// Therefore we gather Application Data version from the AD Resource object, and keep it in memory while same project
    /// is open. If project is closed and reopened (e.g. IED configured elsewhere ->PST transferred to COM) application data version 
    /// is read from product *.dll
    /// </summary>
    class ApplicationDataVersionProvider : IApplicationDataVersionBroker
    {
        /// <summary>
        /// Holds the version for one IED only; setting it for another IED replaces this value, so
        /// only the most recent IED's version is remembered.
        /// </summary>
        private string _appDataVersion;

        private Guid? _iedNsoGuid;

        /// <summary>
        /// Gets the application data version.
        /// </summary>
        /// <param name="iedNso">The ied nso.</param>
        /// <returns>Current Application Data Version</returns>
        public string GetApplicationDataVersion(IPCMNavigatorStructureObject iedNso)
        {
            if (iedNso == null)
            {
                throw new ArgumentNullException("iedNso");
            }

            ThrowIfNotRunningSab(iedNso);

            // A version stored for a different IED is never returned; callers get null and must
            // obtain the version another way.
            if (!_iedNsoGuid.HasValue || _iedNsoGuid.Value != iedNso.GuidValue)
            {
                // We don't have the required data.
                return null;
            }

            return _appDataVersion;
        }

        /// <summary>
        /// Compiled only into DEBUG builds, so release builds accept any product family without
        /// this check.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ThrowIfNotRunningSab(IPCMNavigatorStructureObject iedNso)
        {
            if (iedNso.Kernel.ProductFamilyCode != "COM600")
            {
                throw new InvalidOperationException(
                    string.Format("Product \"{0}\" is not supported.", iedNso.Kernel.ProductFamilyCode));
            }
        }

        /// <summary>
        /// Sets the application data version.
        /// </summary>
        /// <param name="iedNso">The ied NSO.</param>
        /// <param name="appDataVersion">The application data version.</param>
        public void SetApplicationDataVersion(IPCMNavigatorStructureObject iedNso, string appDataVersion)
        {
            if (iedNso == null)
            {
                throw new ArgumentNullException("iedNso");
            }

            // An empty version is rejected so that a stored value is never empty, and a later
            // empty result means nothing is stored for that IED.
            if (string.IsNullOrEmpty(appDataVersion))
            {
                throw new ArgumentException("appDataVersion");
            }

            ThrowIfNotRunningSab(iedNso);

            // Both fields are set together so the version always belongs to the stored GUID.
            _iedNsoGuid = iedNso.GuidValue;
            _appDataVersion = appDataVersion;
        }
    }
}
