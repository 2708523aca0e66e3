/*
 * Checks, against real values under the local machine registry, how
 * ProductPropertyDescriptorLoader reads the connectivity package's production status and
 * documentation path. While the values are missing it reads them anew, and it keeps the first ones
 * it finds for the rest of the process. The values are deleted before and after the fact, so each
 * run starts and ends without them.
 */
namespace Tests
{
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType;

    using Microsoft.Win32;

    using Xunit;

    public class ConnpackRegistryTests
    {
        private const string StatusKey = @"SOFTWARE\DRAVEVIO\Products\SA Connectivity Packages\REM611\2.0";

        private const string DocumentKey = @"SOFTWARE\DRAVEVIO\Products\Connpack Documentation\REM611\2.0";

        /// <summary>
        /// The loader keeps a value read for the whole process, so the cases run in order in one test.
        /// </summary>
        [Fact]
        public void StatusAndDocumentPathAreReadAgainUntilFoundThenKept()
        {
            Write(StatusKey, "ProductStatus", null);
            Write(DocumentKey, "DocumentPath", null);
            try
            {
                // With both values missing, the status counts as production and the path is empty,
                // and neither result is kept.
                Assert.True(ProductPropertyDescriptorLoader.IsConnpackInstalledProductionStatus());
                Assert.Equal(string.Empty, ProductPropertyDescriptorLoader.GetConnpackDocumentInstallPath());

                Write(StatusKey, "ProductStatus", "Prototype");
                Write(DocumentKey, "DocumentPath", "/docs/first");
                Assert.False(ProductPropertyDescriptorLoader.IsConnpackInstalledProductionStatus());
                Assert.Equal("/docs/first", ProductPropertyDescriptorLoader.GetConnpackDocumentInstallPath());

                // Read again, these would give true and the second path; getting the first results
                // back shows they were kept.
                Write(StatusKey, "ProductStatus", "PRODUCTION");
                Write(DocumentKey, "DocumentPath", "/docs/second");
                Assert.False(ProductPropertyDescriptorLoader.IsConnpackInstalledProductionStatus());
                Assert.Equal("/docs/first", ProductPropertyDescriptorLoader.GetConnpackDocumentInstallPath());
            }
            finally
            {
                Write(StatusKey, "ProductStatus", null);
                Write(DocumentKey, "DocumentPath", null);
            }
        }

        /// <summary>
        /// Writes the value under the key, or deletes it when the value is null.
        /// </summary>
        private static void Write(string keyPath, string name, string value)
        {
            // CreateSubKey opens the key for writing, creating it when absent; the using closes
            // it.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                if (value == null)
                {
                    // Passing false makes deleting an absent value no error.
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value);
                }
            }
        }
    }
}
