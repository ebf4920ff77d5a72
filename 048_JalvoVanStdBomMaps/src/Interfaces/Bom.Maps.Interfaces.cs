/*
 * Declares the contracts for mapping nodes of one node type onto another. An IMappingStorage holds
 * IMapping objects by string key, and each IMapping holds INodeMapping entries that can be looked
 * up for a given INode. Each node mapping names a source and a target INodeType and carries
 * IMappingConditions, nested link mappings and a list of IMapper. Each mapper's MapAttributes
 * takes a source and a destination INodeAttributes. Storage is loaded and saved through the
 * manager, reader and writer contracts, with a long timestamp kept apart from the storage itself.
 * IMappingVerifier reports the parts that fail as an INotValidMapping.
 */
namespace JalvoVan.Std.Bom.Maps.Interfaces
{
    using System.Collections;
    using System.Collections.Generic;
    using global::JalvoVan.Std.Data.Interfaces;

    /// <summary>
    /// Handler type of INodeMappingConditionsLogic.OnNewConditionAdded; it receives the node
    /// mapping together with the condition.
    /// </summary>
    public delegate void ConditionAddedEventHandler(INodeMapping nodeMapping, IAttributesCondition attributesCondition);
    /// <summary>
    /// Takes no arguments, so a handler of IMappingStorage.onCurrentMappingChanged has to read
    /// CurrentMapping or CurrentMappingName on the storage to learn the new value.
    /// </summary>
    public delegate void CurrentMappingChanged();

    /// <summary>
    /// Adds a source attribute definition to IMapper, so one attribute of the source type is paired
    /// with the TargetAttribute of the target type.
    /// </summary>
    public interface ICopyMapper : IMapper
    {
        IAttributeDefinition SourceAttribute { get; set; }
    }

    /// <summary>
    /// Holds both attribute names as read-only strings, while ICopyMapper holds
    /// IAttributeDefinition objects. IMapperFactory.CreateCopyMapper receives the definition
    /// together with the source and target INodeType.
    /// </summary>
    public interface ICopyMapperDefinition
    {
        string SourceAttributeName { get; }
        string TargetAttributeName { get; }
    }

    public interface IDefaultValueMapper : IMapper
    {
        /// <summary>
        /// Typed as object, while IDefaultValueMapperDefinition.DefaultValue is a string.
        /// </summary>
        object DefaultValue { get; set; }
    }

    /// <summary>
    /// Carries no source attribute, and IMapperFactory.CreateDefaultValueMapper receives only the
    /// target node type.
    /// </summary>
    public interface IDefaultValueMapperDefinition
    {
        string TargetAttributeName { get; }
        string DefaultValue { get; }
    }

    public interface IEditableMapper : IEditable
    {
        /// <summary>
        /// Read-only reference to the mapper from which this editable one was made.
        /// </summary>
        IMapper OriginalMapper { get; }
    }

    public interface IEditableNodeMapping : INodeMapping, IGenericNodeMapping, IEditable
    {
        /// <summary>
        /// These setters exist alongside the settable SourceNodeType and TargetNodeType properties
        /// inherited from IGenericNodeMapping.
        /// </summary>
        void SetSourceNodeType(INodeType newSourceNodeType);
        void SetTargetNodeType(INodeType newTargetNodeType);
    }

    public interface IEditableMapping : IMapping, IEditable
    {
    }

    public interface IGeneralMessageDisplayer
    {
        void Display();
        void Display(params object[] parameters);
    }

    /// <summary>
    /// Shared by INodeMapping and IEditableNodeMapping. Its MapAttributes has the same parameters
    /// as IMapper.MapAttributes, so each entry in Mappers can be given the same pair of attribute
    /// sets.
    /// </summary>
    public interface IGenericNodeMapping
    {
        IList<IMapper> Mappers { get; }
        INodeType SourceNodeType { get; set; }
        INodeType TargetNodeType { get; set; }
        IMappingConditions MappingConditions { get; set; }
        void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes);
    }

    public interface IInvalidMappingOperationsFactory
    {
        /// <summary>
        /// Each call returns a displayer whose Display may be given any number of parameters.
        /// </summary>
        IGeneralMessageDisplayer GetSaveAsDisplayer(); 
        IGeneralMessageDisplayer GetRenameDisplayer();
    }

    public interface IMapper
    {
        /// <summary>
        /// The attribute of the target node type that this mapper writes.
        /// </summary>
        IAttributeDefinition TargetAttribute { get; set; }
        void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes);
    }

    public interface IMapperFactory
    {
        ICopyMapper CreateCopyMapper(ICopyMapperDefinition copyMapperDefinition, INodeType sourceNodeType,
                                     INodeType targetNodeType);

        IDefaultValueMapper CreateDefaultValueMapper(IDefaultValueMapperDefinition defaultValueMapperDefinition,
                                                     INodeType targetNodeType);

        /// <summary>
        /// Sequence mappers are the only kind whose creation also needs an ISequences instance.
        /// </summary>
        ISequenceMapper CreateSequenceMapper(ISequences sequences, ISequenceMapperDefinition sequenceMapperDefinition,
                                             INodeType targetNodeType);
    }

    public interface IMapperFactoryAnalayzer
    {
        /// <summary>
        /// Returns a list of strings for a single mapper, whatever its concrete kind.
        /// </summary>
        List<string> GetMapperAttributesList(IMapper mapper);
    }

    public interface IMapperValidator : IValidator
    {
        void SetMapper(IMapper mapper);
    }

    public interface IMapperValueConvertor
    {
        /// <summary>
        /// Receives the whole source attribute set and both definitions, and returns the value
        /// untyped as object.
        /// </summary>
        object ConvertSourceValueToTarget(INodeAttributes sourceNodeAttributes, IAttributeDefinition sourceAttributeDefinition,
                                          IAttributeDefinition targetAttributeDefinition);
    }

    /// <summary>
    /// Enumeration is non-generic, so the items come back as object and must be cast.
    /// </summary>
    public interface IMapping : IEnumerable
    {
        string Name { get; set; }
        string Identifier { get; }

        /// <summary>
        /// Returns an array, so a single node may match several node mappings or none.
        /// </summary>
        INodeMapping[] GetNodeMapping(INode node);

        void AddNodeMapping(INodeMapping nodeMapping);
        void RemoveNodeMapping(INodeMapping nodeMapping);
    }

    public interface IMappingCondition
    {
        /// <summary>
        /// Decides for a single INode, and exposes its underlying attribute conditions.
        /// </summary>
        bool Evaluate(INode node);
        IAttributesConditions AttributesConditions { get; }
    }

    public interface IMappingConditions : IEnumerable
    {
        void Add(IMappingCondition mappingCondition);
        void Remove(IMappingCondition mappingCondition);
        /// <summary>
        /// Removal works either by reference or by index, in line with the indexer and Count.
        /// </summary>
        void RemoveAt(int index);
        IMappingCondition this[int index] { get; }
        int Count { get; }
    }

    public interface IMappingFactory
    {
        IMapping Create(string mappingName);
        IMapping Create(string mappingName, string identifier);
    }

    public interface IMappingIdentifier
    {
        string GetIdentifier();
    }

    public interface IMappingStorage : IEnumerable
    {
        string ReplicaIdentifier { get; set; }
        IMapping this[string key] { get; }
        /// <summary>
        /// Returns bool rather than throwing, so callers must check the result to know whether the
        /// mapping was stored.
        /// </summary>
        bool Add(IMapping mapping);
        void Delete(string key);
        string CurrentMappingName { get; set; }
        IMapping CurrentMapping { get; }
        string[] GetNames();
        IMapping[] GetMappings();
        int Count { get; }
        /// <summary>
        /// Takes only the new name and no key, and reports its result as a bool.
        /// </summary>
        bool Rename(string value);

        event CurrentMappingChanged onCurrentMappingChanged;
    }

    public interface IMappingStorageManager
    {
        IMappingStorage ReadMappingStorage();
        void WriteMappingStorage(IMappingStorage mappingStorage);
    }

    public interface IMappingStorageReader
    {
        /// <summary>
        /// The timestamp is read separately from the storage, so a caller can compare timestamps
        /// before loading the full storage.
        /// </summary>
        long ReadTimeStamp();
        IMappingStorage ReadMappingsStorage();
    }

    public interface IMappingStorageWriter
    {
        void WriteTimestamp(long newTimeStamp);
        void WriteMappingsStorage(IMappingStorage newMappingStorage);
    }

    public interface IMappingValidationHandler
    {
        void SetValid(bool isValid);
    }

    public interface IMappingValidationProvider
    {
        event MappingValidationEventHandler OnValidation;
    }

    public interface IMappingVerifier
    {
        /// <summary>
        /// The result is the boolean; the details of what failed are returned through the out
        /// parameter.
        /// </summary>
        bool IsMappingValid(IMapping mapping, out INotValidMapping notValidMapping);
        void AddMapperValidationStrategy(IMapperValidationStrategy mapperValidationStrategy);
    }

    public interface IMappingsManagerChooser
    {
        /// <summary>
        /// Receives two storage managers and returns one IMappingStorageManager.
        /// </summary>
        IMappingStorageManager GetManager(IMappingStorageManager mappingStorageManager1,
                                          IMappingStorageManager mappingStorageManager2);
    }

    /// <summary>
    /// Link mappings are themselves INodeMapping objects, so node mappings nest without a fixed
    /// depth.
    /// </summary>
    public interface INodeMapping : IGenericNodeMapping
    {
        void AddLinkMapping(INodeMapping nodeMapping);
        void RemoveLinkMapping(INodeMapping linkNodeMapping);

        /// <summary>
        /// Returns an array of the link mappings that apply to one ILink.
        /// </summary>
        INodeMapping[] GetLinkMappings(ILink link);
        IEnumerator GetLinkMappingsEnumerator();
        ILinkNodeType RelationLinkType { get; set; }

        /// <summary>
        /// Read-only, while RelationLinkType can be set.
        /// </summary>
        bool SupportsRelationLink { get; }
    }

    public interface INodeMappingConditionsLogic
    {
        /// <summary>
        /// The condition is given as an attribute name, an operator and an untyped value.
        /// </summary>
        void AddNewNodeMappingCondition(INodeMapping nodeMapping, string attributeName, ConditionOperator @operator,
                                        object conditionalValue);
        void DeleteMappingConditions(INodeMapping nodeMapping, IAttributesConditions removedConditions);

        event ConditionAddedEventHandler OnNewConditionAdded;
        
        event conditionsDeletdEventHandler OnConditionsDeleted;
    }

    public interface INotValidMapping
    {
        string MappingName { get; }
        List<INotValidNodeMapping> NotValidNodeMappingList { get; }

        void AddNotValidNodeMapping(INotValidNodeMapping notValidNodeMapping);
    }

    public interface ISequenceMapper : IMapper
    {
        string SequenceName { get; set; }

        ISequences GetSequences();
    }

    public interface ISequenceMapperDefinition
    {
        string TargetAttributeName { get; }
        string SequenceName { get; }
    }

    public interface IValidateAttributeMapping
    {
        bool IsValidateAttribute(INodeType nodeType, string attributeName);
    }

    public interface IValidator
    {
        bool Validate();
    }

    /// <summary>
    /// Handler type of IMappingValidationProvider.OnValidation; it carries only the validity flag.
    /// </summary>
    public delegate void MappingValidationEventHandler(bool isValid);

    public delegate void conditionsDeletdEventHandler(INodeMapping nodeMapping,
                                                      IAttributesConditions removedConditions);
}
