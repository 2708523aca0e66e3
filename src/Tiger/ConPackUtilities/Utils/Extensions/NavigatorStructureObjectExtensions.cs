namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Utils.Extensions
{
    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.PCMInterfaces;

    /// <summary>
    /// Walks the project tree.
    /// </summary>
    public static class NavigatorStructureObjectExtensions
    {
        /// <summary>
        /// Gets the nearest object above of the given kind, or null when there is none.
        /// </summary>
        public static IPCMNavigatorStructureObject GetParent(this IPCMNavigatorStructureObject nso, DataStructureObjectType kind)
        {
            IPCMNavigatorStructureObject parent = nso.Parent;
            while (parent != null && parent.Dso.DataStructureObjectType != kind)
            {
                parent = parent.Parent;
            }

            return parent;
        }
    }
}
