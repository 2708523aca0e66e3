/*
 * Holds the hardware and order-code values that a property grid shows for an IED object, with type
 * and revision seeded from ProductPropertyDescriptorLoader and the two codes starting empty. Grid
 * attributes set visibility and editing: OrderCode is the only property not marked
 * Browsable(false), and ReadOnly stops edits in the grid while code can still assign through the
 * setters. Category captions come from the shared ResMngr through LocalizableCategoryAttribute.
 */
namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ObjectType
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Resources;

    public class PropertyHandler
    {
        private string iedType = ProductPropertyDescriptorLoader.IedType;
        /// <summary>
        /// Field initializers run on every construction, so each new instance asks the property
        /// descriptor factory again, and any exception from that load escapes the constructor.
        /// </summary>
        private string revision = ProductPropertyDescriptorLoader.DefaultRevision();
        private string orderCode = string.Empty;
        private string productTypeCode = string.Empty;

        [GlobalizedProperty("PrLbl_IEDType", Table = "Dyn_TigerObject.resx")]
        [LocalizableCategory("CaLbl_Hardware")]
        [Browsable(false)]
        public string IEDType
        {
            get
            {
                return this.iedType;
            }

            set
            {
                this.iedType = value;
            }
        }

        [Browsable(false)]
        [LocalizableCategory("CaLbl_Hardware")]
        [GlobalizedProperty("PrLbl_Revision", Table = "Dyn_TigerObject.resx")]
        public string RevisionTiger
        {
            get
            {
                return this.revision;
            }

            set
            {
                this.revision = value;
            }
        }

        [LocalizableCategory("CaLbl_OrderCode")]
        [ReadOnly(true)]
        [GlobalizedProperty("PrLbl_OrderCode", Table = "Dyn_TigerObject.resx")]
        public string OrderCode
        {
            get
            {
                return this.orderCode;
            }

            set
            {
                this.orderCode = value;
            }
        }

        [GlobalizedProperty("PrLbl_ProductTypeCode", Table = "Dyn_TigerObject.resx")]
        [ReadOnly(true)]
        [LocalizableCategory("CaLbl_OrderCode")]
        [Browsable(false)]
        public string ProductTypeCode
        {
            get
            {
                return this.productTypeCode;
            }

            set
            {
                this.productTypeCode = value;
            }
        }

        /// <summary>
        /// Fixed value that has no setter and does not follow RevisionTiger, so assigning a
        /// revision leaves it unchanged.
        /// </summary>
        [Browsable(false)]
        public string ConPackRevision
        {
            get
            {
                return "6.1";
            }
        }

        [Browsable(false)]
        public string ConPackBuild
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Static and built once for the type; the base name has to match the embedded resource
        /// name in this assembly, otherwise lookups throw MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager ResMngr = new ResourceManager("DRAVEVIO.PCM.ObjectTypes.FI.Tiger.Dyn_TigerObject",
            Assembly.GetExecutingAssembly());

        /// <summary>
        /// A Localizable category attribute
        /// Category attribute is used to catergorize the Properties for better UI display
        /// This class interfaces to Local Resource file and gets the corresponded localized values
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        internal class LocalizableCategoryAttribute : CategoryAttribute
        {
            public LocalizableCategoryAttribute(string name)
                : base(name)
            {
            }

            /// <summary>
            /// The base CategoryAttribute calls this the first time its Category is read; a key
            /// missing from the table returns null, and the caption then falls back to the key
            /// itself, such as CaLbl_Hardware.
            /// </summary>
            protected override string GetLocalizedString(string val)
            {
                return ResMngr.GetString(val);
            }
        }
    }
}
