namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Interfaces
{
    using DRAVEVIO.PCM.PCMInterfaces;

    /// <summary>
    /// Keeps the application data version of an IED that came without an order code.
    /// </summary>
    public interface IApplicationDataVersionBroker
    {
        /// <summary>
        /// Gets the version kept for the IED, or null.
        /// </summary>
        string GetApplicationDataVersion(IPCMNavigatorStructureObject iedNso);

        /// <summary>
        /// Keeps the version for the IED.
        /// </summary>
        void SetApplicationDataVersion(IPCMNavigatorStructureObject iedNso, string appDataVersion);
    }
}
