// Stand-in for the host's own project tree, kernel and localizer: plain implementations of the host's
// interfaces, with which the example and the tests build a project tree.
namespace DRAVEVIO.PCM.PCMInterfaces
{
    using System;
    using System.Collections.Generic;

    using DRAVEVIO.PCM.Data.EnumTypes;

    /// <summary>
    /// An object of the project tree.
    /// </summary>
    public class NavigatorStructureObject : IPCMNavigatorStructureObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorStructureObject"/> class with a new guid.
        /// </summary>
        public NavigatorStructureObject(IPCMKernel kernel, IPCMNavigatorStructureObject parent, DataStructureObject dso, object objectType)
        {
            GuidValue = Guid.NewGuid();
            Kernel = kernel;
            Parent = parent;
            Dso = dso;
            PCMObjectType = objectType;
        }

        /// <summary>
        /// Gets the object's identity.
        /// </summary>
        public Guid GuidValue { get; private set; }

        /// <summary>
        /// Gets the host's kernel.
        /// </summary>
        public IPCMKernel Kernel { get; private set; }

        /// <summary>
        /// Gets the data object behind this object.
        /// </summary>
        public IDataStructureObject Dso { get; private set; }

        /// <summary>
        /// Gets the object type of this object.
        /// </summary>
        public object PCMObjectType { get; private set; }

        /// <summary>
        /// Gets the nearest object above, or null.
        /// </summary>
        public IPCMNavigatorStructureObject Parent { get; private set; }
    }

    /// <summary>
    /// A data object: its kind and its named properties.
    /// </summary>
    public class DataStructureObject : IDataStructureObject
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataStructureObject"/> class.
        /// </summary>
        public DataStructureObject(DataStructureObjectType kind)
        {
            DataStructureObjectType = kind;
        }

        /// <summary>
        /// Gets the kind of the object.
        /// </summary>
        public DataStructureObjectType DataStructureObjectType { get; private set; }

        /// <summary>
        /// Gets or sets the value of the named property.
        /// </summary>
        public object this[string name]
        {
            get { return _properties[name]; }
            set { _properties[name] = value; }
        }

        /// <summary>
        /// Tells whether the object has the named property.
        /// </summary>
        public bool HasProperty(string name)
        {
            return _properties.ContainsKey(name);
        }

        /// <summary>
        /// Gets the value of the named property.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            return this[name];
        }
    }

    /// <summary>
    /// The kernel: its product family, the connectivity package folder and its tools by name.
    /// </summary>
    public class PCMKernel : IPCMKernel
    {
        private readonly string _connPackPath;

        private readonly Dictionary<string, object> _tools = new Dictionary<string, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PCMKernel"/> class.
        /// </summary>
        public PCMKernel(string productFamilyCode, string connPackPath)
        {
            ProductFamilyCode = productFamilyCode;
            _connPackPath = connPackPath;
        }

        /// <summary>
        /// Gets the code of the running product family.
        /// </summary>
        public string ProductFamilyCode { get; private set; }

        /// <summary>
        /// Registers a tool under its name.
        /// </summary>
        public void AddTool(string toolName, object tool)
        {
            _tools[toolName] = tool;
        }

        /// <summary>
        /// Gets the connectivity package, which lies in the folder given to the kernel.
        /// </summary>
        public ConnPackInfo GetConnPackInfo(object objectType)
        {
            return new ConnPackInfo { Path = _connPackPath };
        }

        /// <summary>
        /// Gets a tool by its name, or null.
        /// </summary>
        public object GetToolDescriptorInstance(string toolName)
        {
            object tool;
            _tools.TryGetValue(toolName, out tool);
            return tool;
        }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.Localizer
{
    /// <summary>
    /// The localizer, whose current culture can be set.
    /// </summary>
    public class Localizer : IIEDConfigurationLocalization
    {
        /// <summary>
        /// Gets or sets the culture selected for every IED, or null.
        /// </summary>
        public IEDConfigurationCulture CurrentCulture { get; set; }

        /// <summary>
        /// Gets the current culture.
        /// </summary>
        public IEDConfigurationCulture GetCurrentIEDConfigurationCulture(IPCMNavigatorStructureObject nso)
        {
            return CurrentCulture;
        }
    }
}
