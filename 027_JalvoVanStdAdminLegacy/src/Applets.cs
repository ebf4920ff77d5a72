/*
 * Describes one node of the legacy applet catalog for XML serialization: its Applet elements, an
 * optional Assembly attribute and a Security flag. LegacyAppletLoaderFactory picks the loader for
 * a node from Assembly, and LegacyLoader walks nested AppletsItems recursively.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using JalvoVan.Std.Admin.Legacy.Properties;

namespace JalvoVan.Std.Admin.Legacy
{
    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    [DesignerCategory("code")]
    [Localizable(true)]
    public class Applets
    {
        /// <summary>
        /// Marked XmlIgnore, so deserialization never fills it; it stays null unless code sets it,
        /// and LegacyLoader treats null as having no child nodes.
        /// </summary>
        private Applets[] appletsItems;
        private Applet[] appletField;
        /// <summary>
        /// A non-empty value selects the assembly loader; null or empty selects the COM loader.
        /// </summary>
        private string assemblyField;
        private bool securityField;

        /// <remarks/>
        [XmlIgnore()]
        public Applets[] AppletsItems
        {
            get
            {
                return this.appletsItems;
            }
            set
            {
                this.appletsItems = value;
            }
        }

        /// <remarks/>
        [XmlElement("Applet")]
        public Applet[] Applet
        {
            get
            {
                return this.appletField;
            }
            set
            {
                this.appletField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string Assembly
        {
            get
            {
                return this.assemblyField;
            }
            set
            {
                this.assemblyField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        [DefaultValue(false)]
        public bool Security
        {
            get
            {
                return this.securityField;
            }
            set
            {
                this.securityField = value;
            }
        }
    }
}
