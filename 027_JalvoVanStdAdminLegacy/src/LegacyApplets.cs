using System;
using System.Xml.Serialization;
using System.ComponentModel;
using JalvoVan.Std.Admin.Legacy.Properties;
using System.Resources;

namespace JalvoVan.Std.Admin.Legacy
{
    [Serializable()]
    [DesignerCategory("code")]
    [XmlRoot("LegacyApplets", Namespace = "http://schemas.JalvoVan.com/2007/01/23/LegacyApplets")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [Localizable(true)]
    public class LegacyApplets
    {
        private string sessionSecurityField;
        private Applets appletsField;

        /// <remarks/>
        [XmlElement(IsNullable = false)]
        public string SessionSecurity
        {
            get
            {
                return this.sessionSecurityField;
            }
            set
            {
                this.sessionSecurityField = value;
            }
        }

        /// <remarks/>
        [LocalizableAttribute(true)]
        [XmlElement(IsNullable = false)]
        public Applets Applets
        {
            get
            {
                return this.appletsField;
            }
            set
            {
                this.appletsField = value;
            }
        }
    }
}
