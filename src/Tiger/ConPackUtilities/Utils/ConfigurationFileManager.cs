namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Utils
{
    using System.IO;

    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.CRW;

    /// <summary>
    /// Finds the configuration files of an IED in its connectivity package.
    /// </summary>
    public class ConfigurationFileManager
    {
        private readonly IPCMNavigatorStructureObject _iedNso;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationFileManager"/> class for an IED.
        /// </summary>
        public ConfigurationFileManager(IPCMNavigatorStructureObject iedNso)
        {
            _iedNso = iedNso;
        }

        /// <summary>
        /// Gets the path of a configuration file: the application design resources of the IED's
        /// connectivity package version, or of the pdd's default one when the IED has no order code.
        /// </summary>
        public string GetConfigurationFilePath(ConfigurationFile configurationFile)
        {
            // ApplicationResources is the one configuration file there is.
            OrderCodeVersionInfo versionInfo = ConPackUtilities.GetOrderCodeVersionInfo(_iedNso);
            string conPackVersion = versionInfo != null ? versionInfo.ConPack_Version : ProductPropertyDescriptorLoader.DefaultConnPackVersion();
            var connPackInfo = _iedNso.Kernel.GetConnPackInfo(_iedNso.PCMObjectType);
            return Path.Combine(connPackInfo.Path, "Application Designs", conPackVersion,
                @"Language Support\EN\IEC61850\ad.resources");
        }
    }
}
