namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType
{
    using System;
    using System.IO;
    using System.Security;
    using DRAVEVIO.FI.ObjectTypeCommon_2_0;
    using DRAVEVIO.FI.ObjectTypeCommon_2_0.Support;
    using DRAVEVIO.PCM.Utility.Exceptions;
    using DRAVEVIO.PCM.Utility.Logging;
    using Microsoft.Win32;

    public class ProductPropertyDescriptorLoader
    {
        public const string Name = "REM611";

        public const string IedType = "REM611";

        private const string ConnpackInstallRegistryPath = @"SOFTWARE\DRAVEVIO\Products\SA Connectivity Packages\REM611\2.0";

        private const string ConnpackDocumentInstallRegistryPath = @"SOFTWARE\DRAVEVIO\Products\Connpack Documentation\REM611\2.0";

        private const string ProductStatusRegistryKeyName = "ProductStatus";

        private const string DocumentPathKeyName = "DocumentPath";

        /// <summary>
        /// Null means not yet read. Once a status has been read it is kept for the rest of the
        /// process, but a failed read is retried on the next call.
        /// </summary>
        private static bool? ProductionStatusKeyValue = null;

        /// <summary>
        /// Cached path; an empty or whitespace value makes the next call read the registry again.
        /// </summary>
        private static string DocumentPathKeyValue = string.Empty;

        /// <summary>
        /// Flag whether PCM LD Tool is present in PCM installation
        /// </summary>
        public static bool HasLDTool = false;

        /// <summary>
        /// Returns the related PropertyDescriptor, in the form of IPropertyDescriptor.
        /// This method will throw an exception if the related pdd library is not found
        /// </summary>
        /// <returns>A valid IPropertyDescriptor after successful load of related pdd lib</returns>
        public static IPropertyDescriptor GetPropertyDescriptor()
        {
            return PropertyDescriptorFactory.GetPropertyDescriptor(IedType);
        }

        /// <summary>
        /// Defines the Default Revision as major.minor
        /// </summary>
        /// <returns>Stringified IED revision</returns>
        public static string DefaultRevision()
        {
            return GetPropertyDescriptor().GetDefaultRevision().ToString();
        }

        /// <summary>
        /// Returns the value of the ConnPack version, as obtained from the pdd
        /// </summary>
        /// <returns>Stringified value </returns>
        public static string DefaultConnPackVersion()
        {
            // The connectivity package version is looked up for the default revision.
            return GetPropertyDescriptor().GetConnPackVersion(DefaultRevision());
        }

        /// <summary>
        /// A method to check whether the installed connpack is a production
        /// status product. This will be queried from the registry.
        /// </summary>
        /// <returns>boolean stating if the registry/Product status in the registry is Production</returns>
        public static bool IsConnpackInstalledProductionStatus()
        {
            // When the status cannot be read, the result defaults to true (production) and nothing
            // is cached.
            bool result = true;
            if (ProductionStatusKeyValue == null)
            {
                // The 32-bit registry view is tried first, then the 64-bit view, because the key
                // may be written under either view.
                object readRegistryValue = ReadRegistryValueForConnpack(ConnpackInstallRegistryPath, ProductStatusRegistryKeyName, RegistryView.Registry32);
                if (readRegistryValue == null)
                {
                    readRegistryValue = ReadRegistryValueForConnpack(ConnpackInstallRegistryPath, ProductStatusRegistryKeyName, RegistryView.Registry64);
                }

                if (readRegistryValue != null)
                {
                    string productStatus = readRegistryValue.ToString();
                    new PCMToolMessage(string.Format("[{0}], Product status [{1}]", IedType, productStatus), Category.Audit);
                    // The comparison ignores case, so "Production" also counts; any other value,
                    // including an empty one, counts as non-production.
                    if (productStatus.Equals("PRODUCTION", StringComparison.OrdinalIgnoreCase))
                    {
                        ProductionStatusKeyValue = true;
                    }
                    else
                    {
                        ProductionStatusKeyValue = false;
                    }

                    result = (bool)ProductionStatusKeyValue;
                }
                else
                {
                    new PCMToolMessage(string.Format("Error reading installed connpack Product status for {0}", IedType), Category.Error);
                }
            }
            else
            {
                result = (bool)ProductionStatusKeyValue;
            }

            return result;
        }

        /// <summary>
        /// A method to get the connpack document install path of the product 
        /// </summary>
        /// <returns>The DocumentPath is a string representing the Directory path</returns>
        public static string GetConnpackDocumentInstallPath()
        {
            // Only a value that was found is cached; if the read fails, every call goes back to
            // the registry.
            if (string.IsNullOrWhiteSpace(DocumentPathKeyValue))
            {
                object readRegistryValue = ReadRegistryValueForConnpack(ConnpackDocumentInstallRegistryPath, DocumentPathKeyName, RegistryView.Registry32);
                if (readRegistryValue == null)
                {
                    readRegistryValue = ReadRegistryValueForConnpack(ConnpackDocumentInstallRegistryPath, DocumentPathKeyName, RegistryView.Registry64);
                }

                if (readRegistryValue != null)
                {
                    DocumentPathKeyValue = readRegistryValue.ToString();
                    new PCMToolMessage(string.Format("[{0}], Installed Document Path [{1}]", IedType, DocumentPathKeyValue), Category.Audit);
                }
                else
                {
                    new PCMToolMessage(string.Format("Error reading installed connpack document path for {0}", IedType), Category.Audit);
                }
            }

            return DocumentPathKeyValue;
        }

        /// <summary>
        /// A method to Read/ Get the connpack registry path details. 
        /// </summary>
        /// <param name="keyPath">A connpack registry path</param> 
        /// <param name="keyName">The KeyName is a specific key value in the connpack registry location</param>
        /// <returns>The value, where the DRAVEVIO Connpack is installed</returns>
        private static object ReadRegistryValueForConnpack(string keyPath, string keyName, RegistryView readRegistryView)
        {
            // Every listed failure gives null, which callers treat as "not found" and which leads
            // them to try the other registry view.
            object readValue = null;
            try
            {
                // In 64 bit OS, Connpack 61850 regestiry path located at below Wow6432Node path. Changes 
                // related to the registry update is done in this method to handle both (32 and 64 bit OS)
                using (RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, readRegistryView))
                {
                    if (localMachine != null)
                    {
                        using (RegistryKey connpackRegistryKey = localMachine.OpenSubKey(keyPath))
                        {
                            if (connpackRegistryKey != null)
                            {
                                readValue = connpackRegistryKey.GetValue(keyName);
                            }
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                new PCMToolMessage(string.Format("[{0}] ReadRegistryValueForConpack ArgumentException {1}", IedType, ex.StackTrace), Category.Error);
                readValue = null;
            }
            catch (ObjectDisposedException ex)
            {
                new PCMToolMessage(string.Format("[{0}] ReadRegistryValueForConpack ObjectDisposedException {1}", IedType, ex.StackTrace), Category.Error);
                readValue = null;
            }
            catch (SecurityException ex)
            {
                new PCMToolMessage(string.Format("[{0}] ReadRegistryValueForConpack SecurityException {1}", IedType, ex.StackTrace), Category.Error);
                readValue = null;
            }
            catch (UnauthorizedAccessException ex)
            {
                new PCMToolMessage(string.Format("[{0}] ReadRegistryValueForConpack UnauthorizedAccessException {1}", IedType, ex.StackTrace), Category.Error);
                readValue = null;
            }
            catch (IOException ex)
            {
                new PCMToolMessage(string.Format("[{0}] ReadRegistryValueForConpack IOException {1}", IedType, ex.StackTrace), Category.Error);
                readValue = null;
            }

            return readValue;
        }
    }
}
