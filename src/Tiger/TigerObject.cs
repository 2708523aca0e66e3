namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger
{
    using System;
    using System.Resources;

    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Interfaces;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ParameterTypedataFixes;
    using DRAVEVIO.PCM.PCMInterfaces;

    using ParameterDispatcher.ParameterReader.TypedataFixes;

    /// <summary>
    /// The object type that the host loads for an IED of this type.
    /// </summary>
    public class TigerObject : IApplicationDataVersionBroker, IDisposable
    {
        private readonly ApplicationDataVersionProvider _applicationDataVersionProvider = new ApplicationDataVersionProvider();

        private readonly ResourceManagerProvider _resourceManagerProvider = new ResourceManagerProvider();

        /// <summary>
        /// Gets the application data version kept for the IED, or null.
        /// </summary>
        public string GetApplicationDataVersion(IPCMNavigatorStructureObject iedNso)
        {
            return _applicationDataVersionProvider.GetApplicationDataVersion(iedNso);
        }

        /// <summary>
        /// Keeps the application data version for the IED.
        /// </summary>
        public void SetApplicationDataVersion(IPCMNavigatorStructureObject iedNso, string appDataVersion)
        {
            _applicationDataVersionProvider.SetApplicationDataVersion(iedNso, appDataVersion);
        }

        /// <summary>
        /// Gets the application design resources of the IED of an object.
        /// </summary>
        public ResourceManager GetApplicationDesignResources(IPCMNavigatorStructureObject nso)
        {
            return _resourceManagerProvider.GetApplicationDesignResources(nso);
        }

        /// <summary>
        /// Gets the folder of the application design resources of the IED of an object.
        /// </summary>
        public string GetApplicationDesignResourceDirectory(IPCMNavigatorStructureObject nso)
        {
            return _resourceManagerProvider.GetApplicationDesignResourceDirectory(nso);
        }

        /// <summary>
        /// Gets the provider of the parameter typedata fixes of an IED.
        /// </summary>
        public IParameterTypedataFixesProvider GetParameterTypedataFixesProvider(IPCMNavigatorStructureObject iedNso)
        {
            return new ParameterTypedataFixesProvider(iedNso);
        }

        /// <summary>
        /// Releases the application design resources.
        /// </summary>
        public void Dispose()
        {
            _resourceManagerProvider.Dispose();
        }
    }
}
