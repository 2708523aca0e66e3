namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities
{
    /// <summary>
    /// The versions that an IED's order code stands for.
    /// </summary>
    public class OrderCodeVersionInfo
    {
        /// <summary>
        /// Gets or sets the IED's revision as major.minor.
        /// </summary>
        public string IED_Version { get; set; }

        /// <summary>
        /// Gets or sets the version of the connectivity package that serves the revision.
        /// </summary>
        public string ConPack_Version { get; set; }
    }
}
