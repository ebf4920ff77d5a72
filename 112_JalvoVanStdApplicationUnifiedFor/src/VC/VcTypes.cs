// The classes of the profile-card model that the interfaces in Constants/...Logic.cs name (the rest of the
// form designer's Logic assembly is missing from the checkout): sizes, fonts, translated texts, hooks.
using System;
using System.Xml.Serialization;

namespace JalvoVan.Std.Foundation.Logger.Interfaces { }

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC
{
    /// <summary>Every element of a profile card the designer shows.</summary>
    public interface ISmControl
    {
    }

    /// <summary>A control placed in a table cell.</summary>
    public interface ITableControl : IVCControl
    {
    }

    /// <summary>The string property is written as a comma-separated list.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlCsvAttribute : Attribute
    {
    }

    /// <summary>The class that implements the elements of an interface-typed array.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReflectionClassAttribute : Attribute
    {
        public ReflectionClassAttribute(Type type) { Type = type; }
        public Type Type { get; private set; }
    }

    /// <summary>A text with the NLS id it is translated from.</summary>
    [XmlType("translation", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public class TranslationType
    {
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlText]
        public string Value { get; set; }
        public override string ToString() { return Value; }
    }

    [XmlType("idName", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public class IdNameType
    {
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    public class Hook : IHook
    {
        public string Type { get; set; }
        public string EventName { get; set; }
        public string FileUrl { get; set; }
        public string Function { get; set; }
    }

    public class VCSize : IVCSize
    {
        public string type { get; set; }
        public double value { get; set; }
        public System.Web.UI.WebControls.UnitType valueType { get; set; }
    }

    public class VcFont : IVCFont
    {
        public string FontFamily { get; set; }
        public IVCSize Size { get; set; }
        public string Weight { get; set; }
        public string Style { get; set; }
        public string Decoration { get; set; }
    }
}
