/*
 * Caches, per owning IED, a file-based resource manager for ad.resources together with its folder
 * and the terminology and version it was built for. Both public getters climb from the given
 * object to its IED, rebuild everything through InitializeApplicationDesignResources when nothing
 * is cached or IsReinitializationNeeded sees a changed terminology or version, and turn any
 * rebuild failure into a logged message and a null result. The file path comes from
 * ConfigurationFileManager, or, for objects lacking an order code outside PCM600, from the
 * connectivity package folder and a version held by the object type's
 * IApplicationDataVersionBroker or picked by the user.
 */
namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger
{
    using System;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Interfaces;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Utils;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Utils.Extensions;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.CRW;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer;
    using DRAVEVIO.PCM.Utility.Exceptions;
    using DRAVEVIO.PCM.Utility.Logging;

    class ResourceManagerProvider : IDisposable
    {
        private ResourceManager _applicationResources;

        private string _applicationResourceDir;

        /// <summary>
        /// Null until a culture has been read; compared with the current culture's terminology to
        /// decide on a rebuild.
        /// </summary>
        private Terminology? _currentTerminology;

        /// <summary>
        /// Version the cache was built for; IsReinitializationNeeded compares it with
        /// GetConnPackVersion on each call.
        /// </summary>
        private string _currentIedVersion;

        private IIEDConfigurationLocalization _localizer;

        private bool _disposed;

        /// <summary>
        /// Gets the representation of resource file directory.
        /// </summary>
        /// <param name="nso">The nso.</param>
        /// <returns>Directory of Resource file</returns>
        public string GetApplicationDesignResourceDirectory(IPCMNavigatorStructureObject nso)
        {
            // Runs before the try, so a null argument or a disposed provider throws to the caller
            // instead of being logged.
            ThrowIfArgumentNullOrObjectDisposed(nso);

            try
            {
                var iedNso = GetParentIed(nso);

                // Every call re-queries the localizer and the version, even when the folder is
                // already cached.
                if (string.IsNullOrEmpty(_applicationResourceDir) || IsReinitializationNeeded(iedNso))
                {
                    InitializeApplicationDesignResources(iedNso);
                }
            }
            catch (Exception ex)
            {
                // Only the folder is cleared here; a resource manager built earlier stays cached
                // until the next rebuild or Dispose.
                _applicationResourceDir = null;
                new PCMToolMessage(string.Format("GetApplicationDesignResourceDirectory: {0} {1}", ex.Message, ex.StackTrace), Category.Audit);
            }

            return _applicationResourceDir;
        }

        private static IPCMNavigatorStructureObject GetParentIed(IPCMNavigatorStructureObject nso)
        {
            if (nso.Dso.DataStructureObjectType == DataStructureObjectType.IED)
            {
                return nso;
            }

            return nso.GetParent(DataStructureObjectType.IED);
        }

        /// <summary>
        /// Gets the ad resources.
        /// </summary>
        /// <param name="nso">The nso.</param>
        /// <returns>AD Resource file</returns>
        public ResourceManager GetApplicationDesignResources(IPCMNavigatorStructureObject nso)
        {
            ThrowIfArgumentNullOrObjectDisposed(nso);

            try
            {
                var iedNso = GetParentIed(nso);

                if (_applicationResources == null || IsReinitializationNeeded(iedNso))
                {
                    InitializeApplicationDesignResources(iedNso);
                }
            }
            catch (Exception ex)
            {
                // Releases files opened by a partly or fully built manager before the field is
                // dropped.
                if (_applicationResources != null)
                {
                    _applicationResources.ReleaseAllResources();
                }

                _applicationResources = null;
                new PCMToolMessage(string.Format("GetApplicationDesignResources: {0} {1}", ex.Message, ex.StackTrace), Category.Audit);
            }

            return _applicationResources;
        }

        private void InitializeApplicationDesignResources(IPCMNavigatorStructureObject nso)
        {
            // Order matters: InitializeResourcesManager throws unless the folder is set first, and
            // terminology and version are stored last so later checks compare with the state this
            // build used. If one step throws, the earlier steps keep their new values.
            InitializeResourcesManagerDirectory(nso);
            InitializeResourcesManager();
            InitializeCurrentTerminology(nso);
            InitializeCurrentIedVersion(nso);
        }

        private void InitializeCurrentIedVersion(IPCMNavigatorStructureObject nso)
        {
            // Same source choice as GetConnPackVersion, so an unchanged IED compares equal in
            // IsReinitializationNeeded; this replaces any version _getResourcesFilePath stored.
            OrderCodeVersionInfo versionInfo = ConPackUtilities.ConPackUtilities.GetOrderCodeVersionInfo(nso);
            if (versionInfo != null)
            {
                _currentIedVersion = versionInfo.ConPack_Version;
            }
            else
            {
                var versionBroker = nso.PCMObjectType as IApplicationDataVersionBroker;
                if (versionBroker == null)
                {
                    throw new InvalidOperationException("PCMObjectType does not implement IApplicationDataVersionBroker.");
                }

                _currentIedVersion = versionBroker.GetApplicationDataVersion(nso);
            }
        }

        private void InitializeCurrentTerminology(IPCMNavigatorStructureObject nso)
        {
            if (_localizer == null)
            {
                _localizer = GetLocalizerTool(nso);
            }

            var selectedCulture = _localizer.GetCurrentIEDConfigurationCulture(nso);
            if (selectedCulture == null)
            {
                // Without a selected culture the previous terminology is kept.
                return;
            }

            _currentTerminology = selectedCulture.Terminology;
        }

        private void InitializeResourcesManagerDirectory(IPCMNavigatorStructureObject nso)
        {
            string resourceFilePath = _getResourcesFilePath(nso);
            string dir = Path.GetDirectoryName(resourceFilePath);
            // GetDirectoryName gives null for a null path or a root such as C:\, and this
            // exception is logged by the public getters.
            if (dir == null)
            {
                throw new Exception("Directory not found...");
            }

            _applicationResourceDir = dir;
        }

        private string _getResourcesFilePath(IPCMNavigatorStructureObject nso)
        {
            if (_isSCLImport(nso))
            {
                var versionBroker = nso.PCMObjectType as IApplicationDataVersionBroker;
                if (versionBroker == null)
                {
                    throw new InvalidOperationException("PCMObjectType does not implement IApplicationDataVersionBroker.");
                }

                _currentIedVersion = versionBroker.GetApplicationDataVersion(nso);
                // No version is stored for this IED yet, so the user picks an application design;
                // storing it lets later calls for the same IED skip the dialog. With
                // ApplicationDataVersionProvider as the broker, an empty choice makes
                // SetApplicationDataVersion throw ArgumentException.
                if (string.IsNullOrEmpty(_currentIedVersion))
                {
                    string iedVersion = _askIEDVersionFromUser(nso);
                    _cacheIedVersion(nso, iedVersion);
                    _currentIedVersion = iedVersion;
                }

                var connPackInfo = nso.Kernel.GetConnPackInfo(nso.PCMObjectType);
                // For example, package folder C:\CP and version 2.0 give C:\CP\Application
                // Designs\2.0\Language Support\EN\IEC61850\ad.resources.
                return Path.Combine(connPackInfo.Path, "Application Designs", _currentIedVersion,
                    @"Language Support\EN\IEC61850\ad.resources");
            }

            var configurationFileManager = new ConfigurationFileManager(nso);
            // Objects with an order code, and every object under PCM600, read the path from the
            // project configuration files.
            return configurationFileManager.GetConfigurationFilePath(ConfigurationFile.ApplicationResources);
        }

        private void _cacheIedVersion(IPCMNavigatorStructureObject nso, string version)
        {
            IApplicationDataVersionBroker versionBroker = nso.PCMObjectType as IApplicationDataVersionBroker;
            if (versionBroker == null)
            {
                throw new InvalidOperationException("PCMObjectType does not implement IApplicationDataVersionBroker.");
            }

            versionBroker.SetApplicationDataVersion(nso, version);
        }

        private string _askIEDVersionFromUser(IPCMNavigatorStructureObject nso)
        {
            using (AppDesignSelection appDesignSelection = new AppDesignSelection(nso))
            {
                // The dialog result is ignored; whatever GetSelectedApplicationDesign returns
                // afterwards is used as the version.
                appDesignSelection.ShowDialog();
                return appDesignSelection.GetSelectedApplicationDesign();
            }
        }

        private bool _isSCLImport(IPCMNavigatorStructureObject nso)
        {
            // PCM600 is never treated as an SCL import; other families count as one when OrderCode
            // is missing or empty.
            if (nso.Kernel.ProductFamilyCode == "PCM600")
                return false;
            else
            {
                string orderCode = GetOrderCodeFromNso(nso);

                return string.IsNullOrEmpty(orderCode);
            }
        }

        /// <summary>
        /// Gets the OrderCode from nso.
        /// </summary>
        public static string GetOrderCodeFromNso(IPCMNavigatorStructureObject iedNso)
        {
            string orderCode = string.Empty;

            if (iedNso.Dso.HasProperty("OrderCode"))
                orderCode = (string)iedNso.Dso.GetPropertyValue("OrderCode");

            return orderCode;
        }

        /// <summary>
        /// Initializes the resource manager.
        /// </summary>
        private void InitializeResourcesManager()
        {
            if (string.IsNullOrEmpty(_applicationResourceDir))
            {
                throw new InvalidOperationException(
                    "InitializeResourcesManager: \"_applicationResourceDir\" must be initialized before calling this method");
            }

            if (_applicationResources != null)
            {
                // The old manager's resources are released first so its cached resource sets and
                // file handles do not linger.
                _applicationResources.ReleaseAllResources();
                _applicationResources = null;
            }

            // Looks for ad.resources, and culture variants such as ad.de.resources, in the folder;
            // a null set type uses the default ResourceSet.
            _applicationResources = ResourceManager.CreateFileBasedResourceManager("ad", _applicationResourceDir, null);
        }

        private bool IsReinitializationNeeded(IPCMNavigatorStructureObject nso)
        {
            if (_localizer == null)
            {
                _localizer = GetLocalizerTool(nso);
            }

            var selectedCulture = _localizer.GetCurrentIEDConfigurationCulture(nso);
            string connPackVersion = GetConnPackVersion(nso);
            // For example, cached terminology A and version 2.0, with a culture still on A and a
            // current version of 2.0, keep the cache; a version of 3.0 or terminology B forces a
            // rebuild. A null culture skips the terminology check, and two null versions count as
            // equal.
            if ((selectedCulture != null && _currentTerminology != selectedCulture.Terminology) ||
                connPackVersion != _currentIedVersion)
            {
                return true;
            }

            return false;
        }

        private static string GetConnPackVersion(IPCMNavigatorStructureObject nso)
        {
            string connPackVersion;
            var versionInfo = ConPackUtilities.ConPackUtilities.GetOrderCodeVersionInfo(nso);
            if (versionInfo != null)
            {
                connPackVersion = versionInfo.ConPack_Version;
            }
            else
            {
                var versionBroker = nso.PCMObjectType as IApplicationDataVersionBroker;
                if (versionBroker == null)
                {
                    throw new InvalidOperationException("PCMObjectType does not implement IApplicationDataVersionBroker.");
                }

                connPackVersion = versionBroker.GetApplicationDataVersion(nso);
            }

            return connPackVersion;
        }

        private static IIEDConfigurationLocalization GetLocalizerTool(IPCMNavigatorStructureObject nso)
        {
            // Looked up by the tool name Localizer; callers keep the result in _localizer, so a
            // successful lookup happens once per provider.
            IIEDConfigurationLocalization localizer =
                nso.Kernel.GetToolDescriptorInstance("Localizer") as IIEDConfigurationLocalization;

            if (localizer == null)
            {
                throw new Exception("Could not find IIEDConfigurationLocalization tool.");
            }

            return localizer;
        }

        /// <summary>
        /// Sends message to garbage collector for cleaning the resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // A repeated Dispose returns here, so resources are released only once.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_applicationResources != null)
                {
                    _applicationResources.ReleaseAllResources();
                    _applicationResources = null;
                }

                _applicationResourceDir = null;
            }

            // After this, both public getters throw ObjectDisposedException.
            _disposed = true;
        }

        private void ThrowIfArgumentNullOrObjectDisposed(IPCMNavigatorStructureObject nso)
        {
            if (nso == null)
            {
                throw new ArgumentNullException("nso");
            }

            if (_disposed)
            {
                throw new ObjectDisposedException("ResourceManagerProvider");
            }
        }
    }
}
