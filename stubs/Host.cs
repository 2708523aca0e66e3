// Stand-in for the host engineering tool's interfaces that the object type calls: its project tree,
// kernel, localizer, configuration files, log and parameter reader. Called members only.
namespace DRAVEVIO.PCM.PCMInterfaces
{
    using System;

    using DRAVEVIO.PCM.Data.EnumTypes;

    /// <summary>
    /// An object of the host's project tree.
    /// </summary>
    public interface IPCMNavigatorStructureObject
    {
        /// <summary>
        /// Gets the object's identity.
        /// </summary>
        Guid GuidValue { get; }

        /// <summary>
        /// Gets the host's kernel.
        /// </summary>
        IPCMKernel Kernel { get; }

        /// <summary>
        /// Gets the data object behind this object.
        /// </summary>
        IDataStructureObject Dso { get; }

        /// <summary>
        /// Gets the object type that the host loaded for this object.
        /// </summary>
        object PCMObjectType { get; }

        /// <summary>
        /// Gets the nearest object above, or null.
        /// </summary>
        IPCMNavigatorStructureObject Parent { get; }
    }

    /// <summary>
    /// The host's kernel.
    /// </summary>
    public interface IPCMKernel
    {
        /// <summary>
        /// Gets the code of the running product family.
        /// </summary>
        string ProductFamilyCode { get; }

        /// <summary>
        /// Gets the connectivity package installed for an object type.
        /// </summary>
        ConnPackInfo GetConnPackInfo(object objectType);

        /// <summary>
        /// Gets a tool by its name, or null.
        /// </summary>
        object GetToolDescriptorInstance(string toolName);
    }

    /// <summary>
    /// The data object behind a project tree object.
    /// </summary>
    public interface IDataStructureObject
    {
        /// <summary>
        /// Gets the kind of the object.
        /// </summary>
        DataStructureObjectType DataStructureObjectType { get; }

        /// <summary>
        /// Tells whether the object has the named property.
        /// </summary>
        bool HasProperty(string name);

        /// <summary>
        /// Gets the value of the named property.
        /// </summary>
        object GetPropertyValue(string name);
    }

    /// <summary>
    /// An installed connectivity package.
    /// </summary>
    public class ConnPackInfo
    {
        /// <summary>
        /// Gets or sets the package's folder.
        /// </summary>
        public string Path { get; set; }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer
{
    using DRAVEVIO.PCM.Data.EnumTypes;

    /// <summary>
    /// The host's localizer tool.
    /// </summary>
    public interface IIEDConfigurationLocalization
    {
        /// <summary>
        /// Gets the culture selected for an IED's configuration, or null when none is selected.
        /// </summary>
        IEDConfigurationCulture GetCurrentIEDConfigurationCulture(IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// A culture of IED configuration.
    /// </summary>
    public class IEDConfigurationCulture
    {
        /// <summary>
        /// Gets or sets the terminology of the culture.
        /// </summary>
        public Terminology Terminology { get; set; }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.CRW
{
    /// <summary>
    /// The configuration files of an IED.
    /// </summary>
    public enum ConfigurationFile
    {
        /// <summary>
        /// The application design resources.
        /// </summary>
        ApplicationResources
    }
}

namespace DRAVEVIO.PCM.Data.EnumTypes
{
    /// <summary>
    /// Kinds of project tree objects.
    /// </summary>
    public enum DataStructureObjectType
    {
        /// <summary>
        /// An IED.
        /// </summary>
        IED,

        /// <summary>
        /// A function below an IED.
        /// </summary>
        Function
    }

    /// <summary>
    /// Terminologies of IED configuration.
    /// </summary>
    public enum Terminology
    {
        /// <summary>
        /// IEC terminology.
        /// </summary>
        IEC,

        /// <summary>
        /// ANSI terminology.
        /// </summary>
        ANSI
    }
}

namespace DRAVEVIO.PCM.Utility.Logging
{
    /// <summary>
    /// Categories of the host's log.
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// An audit message.
        /// </summary>
        Audit,

        /// <summary>
        /// An error.
        /// </summary>
        Error
    }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    using System;

    using DRAVEVIO.PCM.Utility.Logging;

    /// <summary>
    /// A message to the host's log; the stand-in writes it to standard error.
    /// </summary>
    public class PCMToolMessage
    {
        /// <summary>
        /// Records the message in the log.
        /// </summary>
        public PCMToolMessage(string message, Category category)
        {
            Console.Error.WriteLine("{0}: {1}", category, message);
        }
    }
}

namespace DRAVEVIO.PCM
{
    using System;

    /// <summary>
    /// Names the label of a property in the host's grid; the host reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalizedPropertyAttribute"/> class.
        /// </summary>
        public GlobalizedPropertyAttribute(string name)
        {
            // Only the host's grid reads the label's key.
        }

        /// <summary>
        /// Gets or sets the resource table of the label.
        /// </summary>
        public string Table { get; set; }
    }
}

namespace ParameterDispatcher.ParameterReader.Metadata.Interfaces
{
    /// <summary>
    /// Metadata of a parameter.
    /// </summary>
    public interface IParameterMetadata
    {
    }
}

namespace ParameterDispatcher.ParameterReader.TypedataFixes
{
    using DRAVEVIO.PCM.PCMInterfaces;

    using ParameterDispatcher.ParameterReader.Metadata.Interfaces;

    /// <summary>
    /// Fixes to a parameter's typedata.
    /// </summary>
    public interface IParameterTypedataFixes
    {
        /// <summary>
        /// Gets or sets the fixed metadata.
        /// </summary>
        IParameterMetadata ParameterMetadata { get; set; }
    }

    /// <summary>
    /// Gives the typedata fixes of an IED's parameters.
    /// </summary>
    public interface IParameterTypedataFixesProvider
    {
        /// <summary>
        /// Gets the fixes for the parameters of an object.
        /// </summary>
        IParameterTypedataFixes GetParameterFixes(IPCMNavigatorStructureObject parameterOwningNso);
    }
}
