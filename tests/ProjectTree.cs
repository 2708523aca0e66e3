// The tests share the console's standard error and the loader's registry values.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    using System;

    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer;

    /// <summary>
    /// Builds the host's project tree: an IED of the given product family, with or without an order
    /// code, and a function below it, both of a <see cref="TigerObject"/>, whose connectivity package
    /// is the tests' output folder.
    /// </summary>
    internal class ProjectTree
    {
        public ProjectTree(string productFamilyCode, string orderCode)
        {
            var kernel = new PCMKernel(productFamilyCode, AppDomain.CurrentDomain.BaseDirectory);
            kernel.AddTool("Localizer", Localizer);
            IedDso = new DataStructureObject(DataStructureObjectType.IED);
            if (orderCode != null)
            {
                IedDso["OrderCode"] = orderCode;
            }

            Ied = new NavigatorStructureObject(kernel, null, IedDso, TigerObject);
            FunctionDso = new DataStructureObject(DataStructureObjectType.Function);
            Function = new NavigatorStructureObject(kernel, Ied, FunctionDso, TigerObject);
        }

        public TigerObject TigerObject { get; } = new TigerObject();

        public Localizer Localizer { get; } = new Localizer { CurrentCulture = new IEDConfigurationCulture { Terminology = Terminology.IEC } };

        public NavigatorStructureObject Ied { get; }

        public NavigatorStructureObject Function { get; }

        public DataStructureObject IedDso { get; }

        public DataStructureObject FunctionDso { get; }
    }
}
