/*
 * Runs the object type outside the host. It builds a kernel from the family code in the first
 * argument, with the program's own folder as the connectivity package, and registers a localizer
 * using IEC terminology. It then links an IED data object and a function child through one
 * TigerObject. Each value is printed through Print, which runs its delegate inside a try, so a
 * failing lookup prints its exception and the next one still runs. The TigerObject is disposed
 * when the using block ends.
 */
namespace Example
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    using DRAVEVIO.PCM.Data.EnumTypes;
    using DRAVEVIO.PCM.ObjectTypes.FI;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ParameterTypedataFixes;
    using DRAVEVIO.PCM.PCMInterfaces;
    using DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer;

    /// <summary>
    /// Plays the host: builds a project tree of an IED and a function below it, loads the object type
    /// for them and prints what it gives.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With no family code the usage goes to standard error and the exit code is 2; the
            // order code is optional.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Example.exe FAMILY [ORDERCODE]");
                return 2;
            }

            // The example's own output folder holds the application designs, so it is the connectivity package.
            var kernel = new PCMKernel(args[0], AppDomain.CurrentDomain.BaseDirectory);
            // The kernel hands tools out by this name and gives null for a name never added.
            kernel.AddTool("Localizer", new Localizer { CurrentCulture = new IEDConfigurationCulture { Terminology = Terminology.IEC } });
            using (var tigerObject = new TigerObject())
            {
                var iedDso = new DataStructureObject(DataStructureObjectType.IED);
                // Without a second argument the IED's data object never gets an OrderCode
                // property, so HasProperty reports false for it.
                if (args.Length > 1)
                {
                    iedDso["OrderCode"] = args[1];
                }

                // A null parent makes the IED the root; the function is built with it as parent,
                // so walking up from the function reaches it.
                var ied = new NavigatorStructureObject(kernel, null, iedDso, tigerObject);
                var functionDso = new DataStructureObject(DataStructureObjectType.Function);
                functionDso["FunctionID"] = "PROT1";
                var function = new NavigatorStructureObject(kernel, ied, functionDso, tigerObject);

                // Values are passed as delegates so that any exception is thrown inside Print's
                // try rather than here.
                Print("Default type", () => PropertyDescriptors.DefaultType);
                Print("Default revision", () => PropertyDescriptors.DefaultRevision);
                Print("Default connectivity package version", ProductPropertyDescriptorLoader.DefaultConnPackVersion);
                Print("Connectivity package in production", () => ProductPropertyDescriptorLoader.IsConnpackInstalledProductionStatus());
                Print("Documentation folder", ProductPropertyDescriptorLoader.GetConnpackDocumentInstallPath);

                var properties = new PropertyHandler { OrderCode = ResourceManagerProvider.GetOrderCodeFromNso(ied) };
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(properties))
                {
                    Print(property.Category + " / " + property.Name, () => property.GetValue(properties));
                }

                Print("Application design folder", () => tigerObject.GetApplicationDesignResourceDirectory(function));
                ResourceManager resources = tigerObject.GetApplicationDesignResources(function);
                if (resources != null)
                {
                    // Reads only the invariant-culture set, loading it if needed, without trying
                    // parent cultures.
                    foreach (DictionaryEntry entry in resources.GetResourceSet(CultureInfo.InvariantCulture, true, false))
                    {
                        Print("Application design entry " + entry.Key, () => entry.Value);
                    }
                }

                Print("Function id", () => ParameterTypedataFixesProvider.GetFunctionIdFromNso(function));
                // Compares the function's fixes with the shared Empty value and prints the result.
                Print("Parameter fixes are the shared empty ones", () =>
                    tigerObject.GetParameterTypedataFixesProvider(ied).GetParameterFixes(function) == ParameterTypedataFixes.Empty);
                Print("Kept application data version", () => tigerObject.GetApplicationDataVersion(ied));
            }

            return 0;
        }

        private static void Print(string label, Func<object> value)
        {
            try
            {
                // The delegate runs here, inside the try; a failure prints the exception's type
                // name and message under the same label.
                Console.WriteLine("{0}: {1}", label, value());
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}: {1} {2}", label, ex.GetType().Name, ex.Message);
            }
        }
    }
}
