/*
 * Declares XML persistence contracts for the mapping objects. An IStrategy writes one object
 * through IXMLWriter and reads one back from IXMLReader as an untyped object. IStrategyFactory
 * returns a strategy for each StratagyObjectsType and holds factories and an attribute validator
 * as settable properties. IXMLManager writes and reads the whole storage, then exposes the
 * resulting MappingStorage and TimeStamp.
 */
namespace JalvoVan.Std.Bom.Maps.Strategy
{
    using global::JalvoVan.Std.Bom.Maps.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;
    using System.Xml;

    public interface IStrategy
    {
        /// <summary>
        /// Returns another IStrategy.
        /// </summary>
        IStrategy Clone();
        void Write(IXMLWriter xmlTextWriter, object mapObject);

        object Read(IXMLReader xmlTextReader);
    }
    
    public interface IStrategyFactory
    {
        ISequencesFactory SequencesFactory { get; set; }
        INodeTypeFactory NodeTypeFactory { get; set; }
        IValidateAttributeMapping ValidateAttribute { get; set; }

        IMappingFactory MappingFactory { get; set; }
        /// <summary>
        /// Settable as well, so the strategy for a given object kind can be replaced.
        /// </summary>
        IStrategy this[StratagyObjectsType objectType] { get; set; }
    }
    
    public interface IXMLManager
    {
        void Write(IXMLWriter xmlTextWriter);
        void Read(IXMLReader xmlTextReader);
        IMappingStorage MappingStorage { get; }

        long TimeStamp { get; }
    }
    
    public interface IXMLReader
    {
        /// <summary>
        /// Settable, so a caller can move the reader to any node as well as advancing with Move.
        /// </summary>
        XmlNode CurrentNode { get; set; }
        string GetName();
        XmlNodeList GetChilds();

        void Move();
        void Close();
    }
    
    public interface IXMLWriter
    {
        void StartElement(string element);
        void EndElement();
        void StringElement(string element);

        void Close();
    }
    
    /// <summary>
    /// Lists one member for each kind of mapping object that is read or written, plus one for the
    /// timestamp.
    /// </summary>
    public enum StratagyObjectsType
    {
        MappingsType,
        MappingType,
        NodeMappingType,
        MappingConditionsType,
        MappingConditionType,
        CopyMapperType,
        SequenceMapperType,
        DefaultValueMapperType,
        RelationLinkType,
        ChildrenAttributeConditionsType,
        LinkAttributeConditionsType,
        PhantomAttributeConditionsType,
        MappingTimeStampStrategy
    }
}
