/*
 * Builds a SerializableMetaInfo from a MetaInfo by turning each node type in its collection into a
 * SerializableNodeType, keeping the collection's order. Behaviors are loaded once from the
 * session's class mechanisms through the behavior filter, and each node type then keeps only those
 * it implements. Attribute definitions and default display attributes pass through the attribute
 * filter, and attribute references are resolved through the node type factory. Every helper casts
 * the IMetaInfo argument to MetaInfo to reach its SmSession, Filter and NodeTypeFactory, so
 * callers must pass that concrete type. The constructor is private, so instances come from Create.
 */
using System;
using System.Collections;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using SmApplic = JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
    /// <summary>
    /// Serializes meta info
    /// </summary>
    public class Serializer : ISerializer
    {
        /// <summary>
        /// Initializes a new instance of <see cref="Serializer"/>
        /// </summary>
        private Serializer()
        {}
        
        /// <summary>
        /// Serializes meta information
        /// </summary>
        /// <param name="metaInfo">Meta information to serialize</param>
        /// <returns>Serialized meta information. Null when fail.</returns>
        public ISerializableMetaInfo Serialize(IMetaInfo metaInfo)
        {
            // The result array is sized from NodeTypes.Count up front and filled by index, so slot
            // i always holds the serialized form of NodeTypes[i].
            ISerializableMetaInfo serializableMetaInfo = new SerializableMetaInfo();
            serializableMetaInfo.NodeTypes = new SerializableNodeType[metaInfo.NodeTypes.Count];
            // Behaviors are loaded and filtered once here and shared by every node type in the
            // loop below, so the behavior filter runs once per class mechanism rather than once
            // per node type.
            IBehaviors behaviors = LoadBehaviors(metaInfo);

            // Any node type that is not a BaseJalvoVanNodeType, or has no SmClass, aborts the
            // whole run with an exception instead of being skipped.
            for (int i = 0; i < metaInfo.NodeTypes.Count; i++)
            {
                INodeType nodeType = metaInfo.NodeTypes[i];
                BaseJalvoVanNodeType sNodeType = nodeType as BaseJalvoVanNodeType;
                if (sNodeType == null)
                {
                    throw new ApplicationException(String.Format("NodeType '{0}' is not JalvoVanNodeType, but '{1}'", nodeType.Name, nodeType.GetType().Name));
                }
                if (sNodeType.SmClass == null)
                {
                    throw new ApplicationException(String.Format("NodeType '{0}' does not have SmClass", nodeType.Name));
                }
                
                SerializableNodeType serializableNodeType = new SerializableNodeType();
                serializableNodeType.Name = nodeType.Name;
                serializableNodeType.DisplayName = nodeType.DisplayName;
                
                //Special handling for states.
                if (serializableNodeType.Name.ToUpper() == "State".ToUpper())
                    serializableNodeType.Type = (int)NodeTypeTypeEnum.LookUp;
                else
                    serializableNodeType.Type = (int)Convert.ClassTypeToNodeTypeType((nodeType as BaseJalvoVanNodeType).SmClass.ClassType);
                
                // Id and ParentId come straight from the SmClass. The same ClassId is used for
                // ReferencedNodeTypeId and for satellite class lookups, so all these ids share one
                // id space.
                serializableNodeType.Id = sNodeType.SmClass.ClassId;
                serializableNodeType.ParentId = sNodeType.SmClass.ParentClass;
                // A node type's behaviors are the subset of the shared, already filtered set that
                // it implements. An empty subset is serialized as null rather than as an empty
                // array.
                serializableNodeType.SupportedBehaviors = SerializeBehaviors(GetSupportedBehaviors(nodeType, behaviors), (metaInfo as MetaInfo).SmSession.MetaInfo, sNodeType);
                serializableNodeType.AttributeDefinitions = SerializeAttributeDefinitions(nodeType.AttributeDefinitions, (metaInfo as MetaInfo).Filter, (metaInfo as MetaInfo).NodeTypeFactory, metaInfo);
                // The same attribute filter is used as for AttributeDefinitions, so an attribute
                // that was filtered out of the definitions is not listed as a default display
                // attribute either.
                serializableNodeType.DefaultDisplayAttributeDefinitions = SerializeDefaultDisplayAttributeDefinitions(nodeType, serializableNodeType, (metaInfo as MetaInfo).Filter.AttributeFilter);
                serializableMetaInfo.NodeTypes[i] = serializableNodeType;  
              }

            return serializableMetaInfo;
        }

        /// <summary>
        /// Returns null when the SmClass has no default display list or when none of its entries
        /// survive; it never returns an empty array. For example, three default display attributes,
        /// one of which fails the filter and one missing from the node type, yield an array holding
        /// one name, in SmClass order.
        /// </summary>
        private SerializableDefaultDisplayAttributeDefinition[] SerializeDefaultDisplayAttributeDefinitions(INodeType nodeType, ISerializableNodeType serializableNodeType, IAttributeFilterProvider attributeFilter)
        {
            BaseJalvoVanNodeType sNodeType = nodeType as BaseJalvoVanNodeType;
            SerializableDefaultDisplayAttributeDefinition[] serializables = null;
            
            if (sNodeType.SmClass.DefaultDisplayAttributes != null)
            {
                ArrayList aItems = new ArrayList();
                for (int i = 0; i < sNodeType.SmClass.DefaultDisplayAttributes.Count; i++)
                {
                    SmApplic.ISmClassAttribute attribute = sNodeType.SmClass.DefaultDisplayAttributes[i];
                    // Contains is checked first, so the name indexer is only used for attributes
                    // that the node type actually defines.
                    if (nodeType.AttributeDefinitions.Contains(attribute.Name) && attributeFilter.IsMatch(nodeType.AttributeDefinitions[attribute.Name]))
                    {
                        SerializableDefaultDisplayAttributeDefinition ser = new SerializableDefaultDisplayAttributeDefinition();
                        ser.Name = attribute.Name;
                        aItems.Add(ser);
                    }
                }
                if (aItems.Count > 0)
                {
                    serializables = new SerializableDefaultDisplayAttributeDefinition[aItems.Count];
                    aItems.CopyTo(serializables);
                }
            }
            return serializables;
        }

        /// <summary>
        /// Wraps each class mechanism of the session in a JalvoVanBehavior and keeps only those
        /// accepted by the filter's behavior filter.
        /// </summary>
        private Behaviors LoadBehaviors(IMetaInfo metaInfo)
        {
            Behaviors behaviors = new Behaviors();
            SmApplic.ISmClassMechanisms classMechanisms = (metaInfo as MetaInfo).SmSession.MetaInfo.AllClassMechanisms;
            for (int i = 0; i < classMechanisms.Count; i++)
            {
                SmApplic.ISmClassMechanism classMechanism = classMechanisms[i];
                IJalvoVanBehavior behavior = new JalvoVanBehavior(classMechanism);
                if ((metaInfo as MetaInfo).Filter.BehaviorFilter.IsMatch(behavior))
                {
                    behaviors.Add(behavior);
                }
            }
            return behaviors;
        }

        /// <summary>
        /// Keeps, in the order of the Keys array, each behavior from the shared set that the node
        /// type reports implementing.
        /// </summary>
        private IBehaviors GetSupportedBehaviors(INodeType nodeType, IBehaviors behaviors)
        {
            Behaviors supported = new Behaviors();            
            foreach (string name in behaviors.Keys)
            {
                IBehavior behavior = behaviors[name];
                if (nodeType.IsImplementingBehavior(behavior))
                {
                    supported.Add(behavior);
                }
            }
            return supported;
        }

        /// <summary>
        /// Returns null when there are no behaviors. Each entry gets the behavior's name, its Id,
        /// and the id of the satellite class found for this node type's class id and the behavior
        /// id, with -1 marking that no satellite class exists. The code assumes each behavior is a
        /// JalvoVanBehavior and that the session meta info implements ISmRawMetaInfo.
        /// </summary>
        private SerializableBehavior[] SerializeBehaviors(IBehaviors behaviors, SmApplic.ISmMetaInfo metaInfo, BaseJalvoVanNodeType jalvovanNodeType)
        {
            if (behaviors.Count == 0)
            {
                return null;
            }
        
            SerializableBehavior[] serializableBehaviors = new SerializableBehavior[behaviors.Count];
            SmApplic.ISmRawMetaInfo rMetaInfo = metaInfo as SmApplic.ISmRawMetaInfo;
            for (int i = 0; i < behaviors.Count; i++)
            {
                JalvoVanBehavior behavior = behaviors[i] as JalvoVanBehavior;
                serializableBehaviors[i] = new SerializableBehavior();
                serializableBehaviors[i].Name = behavior.Name;
                serializableBehaviors[i].Id = behavior.SmBehavior.Id;
                SmApplic.ISmClass satelliteClass = rMetaInfo.get_SatelliteClassByCLB(jalvovanNodeType.SmClass.ClassId, behavior.SmBehavior.Id);
                if (satelliteClass != null)
                {
                    serializableBehaviors[i].SatelliteNodeTypeId = satelliteClass.ClassId;
                }
                else
                {
                    serializableBehaviors[i].SatelliteNodeTypeId = -1;
                }
            }
            
            return serializableBehaviors;
        }

        private SerializableAttributeDefinition[] SerializeAttributeDefinitions(IAttributeDefinitionCollection attributeDefinitions, IFilter filter, INodeTypeFactory nodeTypeFactory, IMetaInfo metaInfo)
        {
            ArrayList aList = new ArrayList();
            foreach (IAttributeDefinition attributeDefinition in attributeDefinitions)
            {
                // Only attributes passing the attribute filter are serialized. The JalvoVan type
                // check comes after the filter, so a filtered-out non-JalvoVan attribute does not
                // throw.
                if (filter.AttributeFilter.IsMatch(attributeDefinition))
                {
                    // These fields come from the IAttributeDefinition interface; the remaining
                    // fields need the JalvoVan cast below.
                    SerializableAttributeDefinition ser = new SerializableAttributeDefinition();
                    ser.Name = attributeDefinition.Name;
                    ser.IsReadOnly = attributeDefinition.IsReadOnly;
                    ser.IsPrimaryKey = attributeDefinition.IsPrimaryKey;
                    ser.IsService = attributeDefinition.IsServiceAttribute;
                    ser.Type = (int)attributeDefinition.AttributeType.Type;
                
                    JalvoVanAttributeDefinition jalvovanAttributeDefinition = attributeDefinition as JalvoVanAttributeDefinition;
                    if (jalvovanAttributeDefinition == null)
                    {
                        throw new ApplicationException(String.Format("AttributeDefintion '{0}' is not JalvoVan attribute definition", attributeDefinition.Name));
                    }
                    ser.DisplayName = jalvovanAttributeDefinition.SmAttribute.ExternalName;
                    ser.IsMandatory = jalvovanAttributeDefinition.SmAttribute.Mandatory;
                    aList.Add(ser);
                    // ser is already in aList, but it is a reference, so setting IsDisplay and
                    // ReferencedNodeTypeId after Add still changes the listed item.
                    if (jalvovanAttributeDefinition.SmAttribute.SmClass.DefaultDisplayAttributes != null)
                    {
                        // IsDisplay is true only when this SmAttribute itself appears in its own
                        // class's default display list; a null list means false.
                        ser.IsDisplay = jalvovanAttributeDefinition.SmAttribute.SmClass.DefaultDisplayAttributes.IndexOf(jalvovanAttributeDefinition.SmAttribute) > -1;
                    }
                    else
                    {
                        ser.IsDisplay = false;
                    }
                    
                    // GetReferencedNodeType throws if the factory is null, even for attributes
                    // without a reference, because that check runs before the id check.
                    INodeType referencedNodeType = GetReferencedNodeType(jalvovanAttributeDefinition, nodeTypeFactory, metaInfo);
                    // The reference id is set only when the referenced type exists and also passes
                    // the node type filter; otherwise ReferencedNodeTypeId is left unassigned, so
                    // the client never sees ids of node types that were filtered out.
                    if (referencedNodeType != null && filter.NodeTypeFilter.IsMatch(referencedNodeType))
                    {
                        ser.ReferencedNodeTypeId = (referencedNodeType as BaseJalvoVanNodeType).SmClass.ClassId;
                    }
                }
            }
            
            // No matching attributes gives null, not an empty array, which matches how behaviors
            // and default display attributes are handled.
            if (aList.Count == 0)
            {
                return null;
            }
            
            SerializableAttributeDefinition[] serializableAttributeDefinitions = new SerializableAttributeDefinition[aList.Count]; 
            // ArrayList.Sort uses the default comparer, so the order comes from
            // SerializableAttributeDefinition's own comparison. Sorting happens before the copy,
            // so the returned array is sorted.
            aList.Sort();
            aList.CopyTo(serializableAttributeDefinitions);
            return serializableAttributeDefinitions;
        }

        /// <summary>
        /// A ReferencedClassId of zero or less means no reference and returns null. A positive id
        /// is looked up among all session classes, and its class name is then resolved through the
        /// factory. A positive id with no matching class throws.
        /// </summary>
        private INodeType GetReferencedNodeType(JalvoVanAttributeDefinition jalvoVanAttributeDefinition, INodeTypeFactory nodeTypeFactory, IMetaInfo metaInfo)
        {
            if (nodeTypeFactory == null)
            {
                throw new ApplicationException("NodeTypeFactory is null");
            }
            
            if (jalvoVanAttributeDefinition.SmAttribute.ReferencedClassId <= 0)
            {
                return null;
            }
            
            SmApplic.ISmClass cls = (metaInfo as MetaInfo).SmSession.MetaInfo.SmAllClasses.ItemByClassId((short)jalvoVanAttributeDefinition.SmAttribute.ReferencedClassId);
            if (cls != null)
            {
                return nodeTypeFactory.GetNodeTypeByName(cls.Name);
            }

            throw new Exception(String.Format("Invalid referenced NodeType found: {0}", jalvoVanAttributeDefinition.SmAttribute.ReferencedClassId));
        }

        /// <summary>
        /// Creates a new instance of <see cref="Serializer"/>
        /// </summary>
        /// <returns>A new instance of <see cref="Serializer"/></returns>
        internal static ISerializer Create()
        {
            // Each call returns a new Serializer. The instance holds no fields, so all state lives
            // in the IMetaInfo passed to Serialize.
            return new Serializer();
        }
    }
}
