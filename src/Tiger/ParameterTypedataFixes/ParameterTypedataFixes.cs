/*
 * Gives the parameter reader its type data fixes for an IED. The provider keeps the IED object and
 * resolves its version once at construction. In this class GetParameterFixes hands back the shared
 * Empty instance for any owner, and derived providers can override it and use IedNso.
 */
namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ParameterTypedataFixes
{
    using System;

    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.Utility.Exceptions;
    using DRAVEVIO.PCM.Utility.Logging;

    using ParameterDispatcher.ParameterReader.Metadata.Interfaces;
    using ParameterDispatcher.ParameterReader.TypedataFixes;

    class ParameterTypedataFixes : IParameterTypedataFixes
    {
        public IParameterMetadata ParameterMetadata { get; set; }
        public static ParameterTypedataFixes Empty
        {
            get { return _empty.Value; }
        }

        /// <summary>
        /// Lazy builds the single Empty instance on first access; its ParameterMetadata stays null
        /// until set, and a value set there is seen by every caller.
        /// </summary>
        private static readonly Lazy<ParameterTypedataFixes> _empty = new Lazy<ParameterTypedataFixes>(() => new ParameterTypedataFixes());
    }

    class ParameterTypedataFixesProvider : IParameterTypedataFixesProvider
    {
        private readonly IPCMNavigatorStructureObject _iedNso;

        private readonly Version _iedVersion;

        public ParameterTypedataFixesProvider(IPCMNavigatorStructureObject iedNso)
        {
            if (iedNso == null)
            {
                throw new ArgumentNullException("iedNso");
            }

            _iedNso = iedNso;
            _iedVersion = GetIedVersion();
        }

        public virtual IParameterTypedataFixes GetParameterFixes(IPCMNavigatorStructureObject parameterOwningNso)
        {
            return ParameterTypedataFixes.Empty;
        }

        private Version GetIedVersion()
        {
            try
            {
                OrderCodeVersionInfo versionInfo = ConPackUtilities.GetOrderCodeVersionInfo(_iedNso);
                // Order-code info wins; without it the external version string is used, and a null
                // or unparsable string makes the Version constructor throw into the catch below.
                string verStr = versionInfo != null ? versionInfo.IED_Version : ConPackUtilities.GetExternalIedVersion(_iedNso);
                return new Version(verStr);
            }
            catch (Exception ex)
            {
                new PCMToolMessage("Failed to determine the IED version! PST patching mechanism won't work as expected." + ex, Category.Audit);

                // Version 0.0 on failure, which compares lower than any parsed version such as
                // 1.0.
                return new Version();
            }
        }

        /// <summary>
        /// Gets the functionId of the nso 
        /// </summary>
        public static string GetFunctionIdFromNso(IPCMNavigatorStructureObject nso)
        {
            string functionId = string.Empty;
            
            if (nso.Dso.HasProperty("FunctionID"))
                functionId = (string)nso.Dso.GetPropertyValue("FunctionID");

            return functionId;
        }

        protected IPCMNavigatorStructureObject IedNso
        {
            get { return _iedNso; }
        }
    }
}
