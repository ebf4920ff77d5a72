/*
 * Saves and loads a whole mapping storage as XML. Each constructor fills a StrategyFactory with
 * one strategy per object kind. Write and Read hand the work to a clone of the storage strategy,
 * which reaches the nested strategies through the same factory. Read replaces the held storage
 * with the one it builds, and MappingStorage exposes that storage.
 */
using System;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy 
{
   public class XMLManager : IXMLManager
   {              
      private IMappingStorage mappingStorage;
      /// <summary>
      /// Created before any constructor body runs, so the constructors can set its factories first
      /// and register strategies after.
      /// </summary>
      private IStrategyFactory strategyFactory = new StrategyFactory();
      private readonly IMapperFactory mapperFactory;
      private long timestamp;
      private bool executedFromCopyTool;

      public XMLManager()
      {
         // TimeStamp is Int64.MinValue after this constructor and the storage one, and 0 after the
         // factory constructors, which do not chain here; no member of this class changes it
         // afterwards.
         this.timestamp = Int64.MinValue; 
         this.SetStrategies();
      }


      /// <summary>
      /// Runs the parameterless constructor first, so the strategies exist before the storage is
      /// set; mapperFactory stays null here and is passed as null to the node mapping strategy.
      /// </summary>
      public XMLManager(IMappingStorage mappingStorage): this()
      {
         this.mappingStorage = mappingStorage;
      }  

      /// <summary>
      /// The mapping editor's form: not run from the copy tool.
      /// </summary>
      public XMLManager(INodeTypeFactory nodeTypeFactory, ISequencesFactory sequencesFactory, IValidateAttributeMapping validateAttribute, IMappingFactory mappingFactory, IMapperFactory mapperFactory)
         : this(nodeTypeFactory, sequencesFactory, validateAttribute, mappingFactory, mapperFactory, false)
      {
      }

      public XMLManager(INodeTypeFactory nodeTypeFactory, ISequencesFactory sequencesFactory, IValidateAttributeMapping validateAttribute, IMappingFactory mappingFactory, IMapperFactory mapperFactory, bool executedFromCopyTool)
      {         
         this.strategyFactory.NodeTypeFactory = nodeTypeFactory;         
         this.strategyFactory.SequencesFactory = sequencesFactory;
         this.strategyFactory.ValidateAttribute = validateAttribute;
         this.mapperFactory = mapperFactory;
         this.strategyFactory.MappingFactory = mappingFactory;         
         // Both mapperFactory and this flag must be set before SetStrategies, which passes them to
         // the node mapping and relation link strategies.
         this.executedFromCopyTool = executedFromCopyTool;
         this.SetStrategies();
      }

      public void Write(IXMLWriter xmlTextWriter)
      {
         // Writes whatever storage is held, which is null unless one was passed to the constructor
         // or Read has run.
         IStrategy strategy = strategyFactory[StratagyObjectsType.MappingsType].Clone();
         strategy.Write(xmlTextWriter, mappingStorage);
      }

      public void Read(IXMLReader xmlTextReader)
      {
         IStrategy strategy = strategyFactory[StratagyObjectsType.MappingsType].Clone();                    
         this.mappingStorage = (IMappingStorage)strategy.Read(xmlTextReader);
      }

      /// <summary>
      /// Registers one strategy for each of the twelve kinds; registering a kind again would
      /// replace the earlier strategy, since the factory indexer overwrites.
      /// </summary>
      private void SetStrategies()
      {
         strategyFactory[StratagyObjectsType.MappingsType] = new XMLMappingStorageStrategy(strategyFactory);
         strategyFactory[StratagyObjectsType.MappingType] = new XMLMappingStrategy(strategyFactory);
         strategyFactory[StratagyObjectsType.NodeMappingType] = new XMLNodeMappingStrategy(strategyFactory, mapperFactory, this.executedFromCopyTool);
         strategyFactory[StratagyObjectsType.MappingConditionsType] = new XMLMappingConditionsStrategy(strategyFactory);
         strategyFactory[StratagyObjectsType.MappingConditionType] = new XMLMappingConditionStrategy();
         strategyFactory[StratagyObjectsType.CopyMapperType] = new XMLCopyAttributeMapperStrategy();
         strategyFactory[StratagyObjectsType.SequenceMapperType] = new XMLSequenceAttributeMapperStrategy();
         strategyFactory[StratagyObjectsType.DefaultValueMapperType] = new XMLDefaultValueAttributeMapperStrategy();
         strategyFactory[StratagyObjectsType.RelationLinkType] = new XMLRelationLinkStrategy(strategyFactory, this.executedFromCopyTool);
         strategyFactory[StratagyObjectsType.ChildrenAttributeConditionsType] = new XMLChildrenAttributeConditionStrategy();
         strategyFactory[StratagyObjectsType.LinkAttributeConditionsType] = new XMLLinkAttributeConditionStrategy();
         strategyFactory[StratagyObjectsType.PhantomAttributeConditionsType] = new XMLPhantomAttributeConditionStrategy();
      }


       #region IXMLManager Members

      public IMappingStorage MappingStorage 
      {
          get { return this.mappingStorage;}

      }

      public long TimeStamp
      {
          get { return this.timestamp; }

      }
       #endregion
   }
}
