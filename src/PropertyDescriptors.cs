using DRAVEVIO.FI.ObjectTypeCommon_2_0.Property;
using DRAVEVIO.FI.ObjectTypeCommon_2_0;
using DRAVEVIO.FI.ObjectTypeCommon_2_0.Support;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger;

namespace DRAVEVIO.PCM.ObjectTypes.FI
{
    /// <summary>
    /// Property descriptors for the REM611 object.
    /// </summary>
    public class PropertyDescriptors : PropertyDescriptorsREM611
    {
        /// <summary>
        /// Constant string holding the object type name.
        /// </summary>
        new public const string Name = "REM611";

        /// <summary>
        /// Constant string holding the object type iedType.
        /// </summary>
        new public const string IedType = "REM611";

        /// <summary>
        /// One shared instance serves the static DefaultType and DefaultRevision getters, which
        /// cannot call the instance methods GetDefaultType and GetDefaultRevision directly.
        /// </summary>
        private static PropertyDescriptors _desc = new PropertyDescriptors();

        /// <summary>
        /// Get defeult type.
        /// </summary>
        /// <value>The default type.</value>
        new public static PropertyDescriptorsREM611.REM611Type DefaultType
        {
            get
            {
                // The cast assumes GetDefaultType returns a REM611Type; any other runtime type
                // throws InvalidCastException here.
                return (REM611Type)_desc.GetDefaultType();
            }
        }

        /// <summary>
        /// Gets the default revision.
        /// </summary>
        /// <value>The default revision.</value>
        new public static PropertyDescriptorsREM611.REM611Revision DefaultRevision
        {
            get
            {
                // The cast assumes GetDefaultRevision returns a REM611Revision; any other runtime
                // type throws InvalidCastException here.
                return (REM611Revision)_desc.GetDefaultRevision();
            }
        }
    }
}
