namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities
{
    using System;

    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.Interfaces;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType;
    using DRAVEVIO.PCM.PCMInterfaces;

    /// <summary>
    /// Finds the versions of an IED and of its connectivity package.
    /// </summary>
    public static class ConPackUtilities
    {
        /// <summary>
        /// Gets the versions of an IED with an order code: its revision, or the pdd's default one,
        /// and the connectivity package of that revision; null when the IED has no order code.
        /// </summary>
        public static OrderCodeVersionInfo GetOrderCodeVersionInfo(IPCMNavigatorStructureObject iedNso)
        {
            if (string.IsNullOrEmpty(ResourceManagerProvider.GetOrderCodeFromNso(iedNso)))
            {
                return null;
            }

            string iedVersion = null;
            if (iedNso.Dso.HasProperty("RevisionTiger"))
                iedVersion = (string)iedNso.Dso.GetPropertyValue("RevisionTiger");

            if (string.IsNullOrEmpty(iedVersion))
            {
                iedVersion = ProductPropertyDescriptorLoader.DefaultRevision();
            }

            return new OrderCodeVersionInfo
            {
                IED_Version = iedVersion,
                ConPack_Version = ProductPropertyDescriptorLoader.GetPropertyDescriptor().GetConnPackVersion(iedVersion)
            };
        }

        /// <summary>
        /// Gets the version of an IED that came without an order code: the application data version
        /// that its object type keeps.
        /// </summary>
        /// <exception cref="InvalidOperationException">The object type keeps no versions.</exception>
        public static string GetExternalIedVersion(IPCMNavigatorStructureObject iedNso)
        {
            var versionBroker = iedNso.PCMObjectType as IApplicationDataVersionBroker;
            if (versionBroker == null)
            {
                throw new InvalidOperationException("PCMObjectType does not implement IApplicationDataVersionBroker.");
            }

            return versionBroker.GetApplicationDataVersion(iedNso);
        }
    }
}
