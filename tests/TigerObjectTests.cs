namespace Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Resources;

    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ParameterTypedataFixes;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer;

    using Xunit;

    public class TigerObjectTests
    {
        [Fact]
        public void ApplicationDataVersionIsKeptForItsIedOnly()
        {
            var tree = new ProjectTree("COM600", null);
            var otherIed = new ProjectTree("COM600", null).Ied;

            tree.TigerObject.SetApplicationDataVersion(tree.Ied, "2.0");

            Assert.Equal("2.0", tree.TigerObject.GetApplicationDataVersion(tree.Ied));
            Assert.Null(tree.TigerObject.GetApplicationDataVersion(otherIed));
        }

        [Fact]
        public void ApplicationDataVersionRejectsBadArguments()
        {
            var tree = new ProjectTree("COM600", null);

            Assert.Throws<ArgumentException>(() => tree.TigerObject.SetApplicationDataVersion(tree.Ied, string.Empty));
            Assert.Throws<ArgumentNullException>(() => tree.TigerObject.GetApplicationDataVersion(null));
#if DEBUG
            var otherFamily = new ProjectTree("PCM600", null);
            Assert.Throws<InvalidOperationException>(() => otherFamily.TigerObject.GetApplicationDataVersion(otherFamily.Ied));
#endif
        }

        [Fact]
        public void ParameterFixesAreTheSharedEmptyOnes()
        {
            var tree = new ProjectTree("COM600", "ORD1");
            tree.FunctionDso["FunctionID"] = "PROT1";

            var provider = tree.TigerObject.GetParameterTypedataFixesProvider(tree.Ied);

            Assert.Equal(new Version(2, 0), IedVersionOf(provider));
            Assert.Same(ParameterTypedataFixes.Empty, provider.GetParameterFixes(tree.Function));
            Assert.Same(ParameterTypedataFixes.Empty, provider.GetParameterFixes(tree.Ied));
            Assert.Equal("PROT1", ParameterTypedataFixesProvider.GetFunctionIdFromNso(tree.Function));
            Assert.Equal(string.Empty, ParameterTypedataFixesProvider.GetFunctionIdFromNso(tree.Ied));
        }

        [Fact]
        public void IedVersionOfFixesFallsBackToTheApplicationDataVersionThenToZero()
        {
            var tree = new ProjectTree("COM600", null);
            var error = new StringWriter();
            TextWriter standardError = Console.Error;
            Console.SetError(error);
            try
            {
                Assert.Equal(new Version(), IedVersionOf(tree.TigerObject.GetParameterTypedataFixesProvider(tree.Ied)));
                Assert.Contains("Failed to determine the IED version", error.ToString());

                tree.TigerObject.SetApplicationDataVersion(tree.Ied, "1.5");
                Assert.Equal(new Version(1, 5), IedVersionOf(tree.TigerObject.GetParameterTypedataFixesProvider(tree.Ied)));
            }
            finally
            {
                Console.SetError(standardError);
            }
        }

        [Fact]
        public void ApplicationDesignResourcesOfAnIedWithAnOrderCodeAreTheShippedOnes()
        {
            var tree = new ProjectTree("COM600", "ORD1");

            string directory = tree.TigerObject.GetApplicationDesignResourceDirectory(tree.Function);

            Assert.True(File.Exists(Path.Combine(directory, "ad.resources")));
            Assert.Equal("2.0", tree.TigerObject.GetApplicationDesignResources(tree.Function).GetString("ApplicationDesignVersion"));
        }

        [Fact]
        public void ApplicationDesignResourcesOfAnSclImportFollowTheKeptVersion()
        {
            var tree = new ProjectTree("COM600", null);
            tree.TigerObject.SetApplicationDataVersion(tree.Ied, "2.0");

            ResourceManager resources = tree.TigerObject.GetApplicationDesignResources(tree.Function);

            Assert.Equal("2.0", resources.GetString("ApplicationDesignVersion"));
            Assert.Same(resources, tree.TigerObject.GetApplicationDesignResources(tree.Function));

            tree.Localizer.CurrentCulture = new IEDConfigurationCulture { Terminology = Terminology.ANSI };
            ResourceManager afterTerminology = tree.TigerObject.GetApplicationDesignResources(tree.Function);
            Assert.NotSame(resources, afterTerminology);

            tree.Localizer.CurrentCulture = null;
            Assert.Same(afterTerminology, tree.TigerObject.GetApplicationDesignResources(tree.Function));

            tree.TigerObject.SetApplicationDataVersion(tree.Ied, "2.1");
            Assert.Contains(Path.Combine("Application Designs", "2.1"), tree.TigerObject.GetApplicationDesignResourceDirectory(tree.Function));
        }

        [Fact]
        public void ApplicationDesignResourcesFailOrThrowAsDocumented()
        {
            var tree = new ProjectTree("COM600", "ORD1");
            tree.IedDso["RevisionTiger"] = "9.9";

            Assert.Null(tree.TigerObject.GetApplicationDesignResources(tree.Function));
            Assert.Null(tree.TigerObject.GetApplicationDesignResourceDirectory(tree.Function));
            Assert.Throws<ArgumentNullException>(() => tree.TigerObject.GetApplicationDesignResources(null));

            tree.TigerObject.Dispose();
            Assert.Throws<ObjectDisposedException>(() => tree.TigerObject.GetApplicationDesignResources(tree.Function));
            Assert.Throws<ObjectDisposedException>(() => tree.TigerObject.GetApplicationDesignResourceDirectory(tree.Function));
        }

        private static Version IedVersionOf(object provider)
        {
            return (Version)typeof(ParameterTypedataFixesProvider)
                .GetField("_iedVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
        }
    }
}
