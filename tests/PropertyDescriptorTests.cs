/*
 * Checks that the product's property descriptor library loads with its default type REM611 and
 * revision "2.0", and that the factory rejects an unknown type. It then reads a PropertyHandler
 * the way a property grid does, checking each property's value and category, and confirms that the
 * grid's label strings exist in the handler's assembly. Both tests use only static members and a
 * fresh handler, with no project tree.
 */
namespace Tests
{
    using System.ComponentModel;
    using System.IO;
    using System.Resources;

    using DRAVEVIO.FI.ObjectTypeCommon_2_0.Property;
    using DRAVEVIO.FI.ObjectTypeCommon_2_0.Support;
    using DRAVEVIO.PCM.ObjectTypes.FI;
    using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType;

    using Xunit;

    public class PropertyDescriptorTests
    {
        [Fact]
        public void DefaultTypeAndRevisionComeFromTheLoadedPddLibrary()
        {
            Assert.Equal(PropertyDescriptorsREM611.REM611Type.REM611, PropertyDescriptors.DefaultType);
            Assert.Equal("2.0", PropertyDescriptors.DefaultRevision.ToString());
            Assert.IsType<PropertyDescriptors>(ProductPropertyDescriptorLoader.GetPropertyDescriptor());
            Assert.Equal("2.0", ProductPropertyDescriptorLoader.DefaultRevision());
            Assert.Equal("2.0", ProductPropertyDescriptorLoader.DefaultConnPackVersion());
            // An unknown type name makes the factory throw FileNotFoundException, as asserted
            // here, rather than return null.
            Assert.Throws<FileNotFoundException>(() => PropertyDescriptorFactory.GetPropertyDescriptor("REM000"));
        }

        [Fact]
        public void PropertyHandlerGivesTheGridItsValuesAndLabels()
        {
            var handler = new PropertyHandler { OrderCode = "ORD1" };
            // TypeDescriptor.GetProperties is the lookup a property grid uses, so these checks see
            // what the grid would show.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(handler);

            Assert.Equal("REM611", properties["IEDType"].GetValue(handler));
            Assert.Equal("2.0", properties["RevisionTiger"].GetValue(handler));
            Assert.Equal("ORD1", properties["OrderCode"].GetValue(handler));
            Assert.Equal(string.Empty, properties["ProductTypeCode"].GetValue(handler));
            // The expected connectivity package revision, 6.1, differs from the 2.0 RevisionTiger
            // above, so the two properties carry separate values.
            Assert.Equal("6.1", properties["ConPackRevision"].GetValue(handler));
            Assert.Equal(string.Empty, properties["ConPackBuild"].GetValue(handler));
            Assert.Equal("Hardware", properties["IEDType"].Category);
            Assert.Equal("Order Code", properties["ProductTypeCode"].Category);

            // The host's grid labels the properties from the same table.
            var labels = new ResourceManager("DRAVEVIO.PCM.ObjectTypes.FI.Tiger.Dyn_TigerObject", typeof(PropertyHandler).Assembly);
            // Only the presence of each label is checked, not its wording.
            foreach (string key in new[] { "PrLbl_IEDType", "PrLbl_Revision", "PrLbl_OrderCode", "PrLbl_ProductTypeCode" })
            {
                // The key is passed as the message so a failure names the missing label.
                Assert.False(string.IsNullOrEmpty(labels.GetString(key)), key);
            }
        }
    }
}
