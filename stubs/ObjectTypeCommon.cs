// Stand-in for the maker's shared property-descriptor library of object types: the descriptor
// interface, the factory that loads an IED type's pdd library, and the descriptors of the REM611 type.
namespace DRAVEVIO.FI.ObjectTypeCommon_2_0
{
    /// <summary>
    /// Describes the types and revisions of an IED type.
    /// </summary>
    public interface IPropertyDescriptor
    {
        /// <summary>
        /// Gets the default revision.
        /// </summary>
        object GetDefaultRevision();

        /// <summary>
        /// Gets the connectivity package version of a revision.
        /// </summary>
        string GetConnPackVersion(string revision);
    }
}

namespace DRAVEVIO.FI.ObjectTypeCommon_2_0.Support
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Loads the property descriptors of an IED type.
    /// </summary>
    public static class PropertyDescriptorFactory
    {
        /// <summary>
        /// Loads the pdd library named by the IED type and gives a new instance of its descriptor class.
        /// </summary>
        /// <exception cref="System.IO.FileNotFoundException">The pdd library is not found.</exception>
        public static IPropertyDescriptor GetPropertyDescriptor(string iedType)
        {
            Type descriptorType = Assembly.Load(iedType).GetExportedTypes()
                .First(t => !t.IsAbstract && typeof(IPropertyDescriptor).IsAssignableFrom(t));
            return (IPropertyDescriptor)Activator.CreateInstance(descriptorType);
        }
    }
}

namespace DRAVEVIO.FI.ObjectTypeCommon_2_0.Property
{
    using System;

    /// <summary>
    /// Property descriptors of the REM611 IED type.
    /// </summary>
    public class PropertyDescriptorsREM611 : IPropertyDescriptor
    {
        /// <summary>
        /// The one known revision, whose connectivity package version is the same.
        /// </summary>
        private static readonly REM611Revision Revision = new REM611Revision(2, 0);

        /// <summary>
        /// Types of the IED.
        /// </summary>
        public enum REM611Type
        {
            /// <summary>
            /// The standard type.
            /// </summary>
            REM611
        }

        /// <summary>
        /// Gets the default type, a <see cref="REM611Type"/>.
        /// </summary>
        public object GetDefaultType()
        {
            return REM611Type.REM611;
        }

        /// <summary>
        /// Gets the default revision, a <see cref="REM611Revision"/>.
        /// </summary>
        public object GetDefaultRevision()
        {
            return Revision;
        }

        /// <summary>
        /// Gets the connectivity package version of a known revision.
        /// </summary>
        /// <exception cref="ArgumentException">The revision is not known.</exception>
        public string GetConnPackVersion(string revision)
        {
            if (revision != Revision.ToString())
            {
                throw new ArgumentException(string.Format("Unknown revision \"{0}\".", revision), "revision");
            }

            return Revision.ToString();
        }

        /// <summary>
        /// A revision of the IED.
        /// </summary>
        public class REM611Revision
        {
            private readonly int _major;

            private readonly int _minor;

            /// <summary>
            /// Initializes a new instance of the <see cref="REM611Revision"/> class.
            /// </summary>
            public REM611Revision(int major, int minor)
            {
                _major = major;
                _minor = minor;
            }

            /// <summary>
            /// Gives the revision as major.minor.
            /// </summary>
            public override string ToString()
            {
                return _major + "." + _minor;
            }
        }
    }
}
