/*
 * Turns nodes and links read through a user's session into mapped objects and links by following a
 * schema mapper: only attributes the mapping knows are copied, under their mapped names, and ids
 * come from the OBJECT_ID and CLASS_ID attributes. The constructor fetches the session once for
 * the given user. TranslateObject, TranslateLink and TranslateSingleAttribute each ask the
 * provider for a mapper and send every mapped attribute through TranslateAttribute, which picks a
 * display form by declared attribute type. Lookup and reference factories are injected or built
 * lazily from the session's object store, and the USERS class id is cached statically.
 */
using System;

using System.Collections.Generic;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;
using JalvoVan.Std.MatrixIntegration.SchemaMappings;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.MatrixIntegration.Queries;
using JalvoVan.Std.Foundation.Logger;


namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    /// <summary>
    /// This class converts an adaptlet object, class etc. into a MatrixObject etc. 
    /// </summary>
    public class ObjectTranslator
    {
        private ISchemaMapperProvider m_schemaMapperProvider;
        private IAdapletSessionManagerProvider m_SessionManagerProvider;
        /// <summary>
        /// Session for the constructor's user; TranslateObject and TranslateLink throw when it is
        /// null, and the display-value helpers use its metadata and object store.
        /// </summary>
        private ISmSession m_session;

        // Used for retrieving displayed value
        private IReferenceFactory m_objectReferencefactory;
        /// <summary>
        /// Either factory may arrive null; the matching helper then creates a default one from the
        /// session's object store on first use and keeps it for this instance.
        /// </summary>
        private ILookupFactory m_Lookupfactory;
        /// <summary>
        /// Static, so the USERS class id found by the first instance is reused by every instance in
        /// the process; -1 marks it as not yet looked up.
        /// </summary>
        private static short m_usersClassId = -1;


        #region Ctor



        public ObjectTranslator(string UserName)
            : this(UserName,
                    new SchemaMapperProvider(),
                    new AdapletSessionManagerProvider(),
                null,null){}

        /// <summary>
        /// Resolves the session right away, so the session manager must know UserName at
        /// construction; that session is kept for the life of the instance.
        /// </summary>
        public ObjectTranslator(string UserName,
                                ISchemaMapperProvider SchemaMapperProvider,
                                IAdapletSessionManagerProvider SessionManagerProvider,
                                IReferenceFactory ObjectReferenceFactory,
                                ILookupFactory Lookupfactory) 
        {
            
            m_schemaMapperProvider = SchemaMapperProvider;
            m_SessionManagerProvider = SessionManagerProvider;
            IAdapletSessionManager asm = m_SessionManagerProvider.GetSessionManager();
            m_session = asm.GetSmSession(UserName);

            // This object is used to get the displayed value for references.
            m_objectReferencefactory = ObjectReferenceFactory;

            // This object is used to get lookup values
            m_Lookupfactory = Lookupfactory;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Translates a JalvoVan Node object into a MatrixObject. The translation is done according to the mapping of SchemaMapper
        /// </summary>
        /// <param name="SmObject">The JalvoVan Node Object</param>
        /// <returns>MatrixObject</returns>
        public IMappedObject TranslateObject(INode SmObject) 
        {
            // A null node or a missing session throws a plain Exception before any mapping work.
            if (SmObject == null)
            {
                throw new Exception();
            }

            if (m_session == null) 
            {
                throw new Exception();
            }

            IMappedObject mappedObject = new MappedObject();
            
            // Get Schema Mapper for Class and Links
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            // The node type name is tried as a class first; only without a class mapping is it
            // treated as a link, and a name with neither mapping throws.
            IInternalSchemaClass schemaClass = (IInternalSchemaClass)mapper.GetClassBySmName(SmObject.NodeType.Name);
            if (schemaClass == null) // Link
            {
                IInternalSchemaLink schemaLink = (IInternalSchemaLink)mapper.GetLinkClassBySmName(SmObject.NodeType.Name, false);
                if (schemaLink == null)
                {
                    throw new Exception();
                }

                // retrieve attribute values
                foreach (INodeAttribute attribute in SmObject.Attributes)
                {
                    // Attributes with no entry in the link mapping are skipped, so the result
                    // holds only mapped names.
                    ISchemaAttribute schemaAttribute = schemaLink.GetAttributeBySmName(attribute.Name);
                    if (schemaAttribute != null)
                    {
                        // The link's basic attribute list makes an unmapped user reference listed
                        // there come out as an empty string instead of the referenced object's
                        // display value.
                        string value = TranslateAttribute(
                            SmObject,
                            SmObject.NodeType.AttributeDefinitions[attribute.Name],
                            attribute, 
                            schemaLink.BasicAttributeFields, 
                            schemaAttribute.MappedName);

                        mappedObject.AddAttribute(schemaAttribute.MappedName, value);
                    }
                }

                mappedObject.Type = schemaLink.MappedName;
            }
            else // Object
            {
                // A null policy is allowed; STATE is then still copied as an attribute but no
                // mapped State is set.
                ISchemaPolicy policy = mapper.GetPolicy(schemaClass.Policy);

                // retrieve attribute value
                foreach (INodeAttribute attribute in SmObject.Attributes)
                {
                    ISchemaAttribute schemaAttribute = schemaClass.GetAttributeBySmName(attribute.Name);
                    if (schemaAttribute != null)
                    {
                        string value = TranslateAttribute(SmObject, 
                            SmObject.NodeType.AttributeDefinitions[attribute.Name], 
                            attribute, 
                            schemaClass.BasicAttributeFields, 
                            schemaAttribute.MappedName);

                        // The mapped state is derived from the translated STATE string, and that
                        // string is still added under its mapped attribute name.
                        if (attribute.Name == "STATE" && policy != null)
                        {
                            mappedObject.State = policy.GetStateMappedName(value);
                        }

                        mappedObject.AddAttribute(schemaAttribute.MappedName, value);
                    }
                }

                mappedObject.Name = GetObjectName(schemaClass, SmObject);
                mappedObject.Type = schemaClass.MappedName;
                mappedObject.Policy = schemaClass.Policy;
            }


            // Ids are read from the node whether or not the mapping lists them; Convert throws on
            // non-numeric text, and ClassId must fit a 16-bit signed integer.
            if (SmObject.Attributes["OBJECT_ID"] != null)
            {
                mappedObject.Id = Convert.ToInt32(SmObject.Attributes["OBJECT_ID"]);
            }

            if (SmObject.Attributes["CLASS_ID"] != null)
            {
                mappedObject.ClassId = Convert.ToInt16(SmObject.Attributes["CLASS_ID"]);
            }

            return mappedObject;

        }

        /// <summary>
        /// Translates a JalvoVan Link object into a MatrixLink. The translation is done according to the mapping of SchemaMapper
        /// </summary>
        /// <param name="smLink">The JalvoVan Link Object</param>
        /// <returns>MatrixLink</returns>
        public IMappedLink TranslateLink(ILink smLink, short FromClassId, int FromObjectId) 
        {
            if (smLink == null) 
            {
                throw new ApplicationException();
            }


            if (m_session == null) 
            {
                throw new ApplicationException();
            }

            IMappedLink mappedLink = new MappedLink();
            
            // Get Schema Mapper for Class and Links
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            // The forward mapping (false) is used unless the caller's class turns out to be on the
            // other end of the link.
            ISchemaLink schemaLink = mapper.GetLinkClassBySmName(smLink.NodeType.Name, false);
            if (schemaLink == null) 
            {
                throw new ApplicationException();
            }

            ISmClass fromClass = m_session.MetaInfo.get_SmClassByName(schemaLink.FromClass);
            // Decides which end the caller is on. Example: with a mapped from class of id 10,
            // FromClassId 10, or one that ParentOf reports for class 10, keeps the forward
            // mapping; an unrelated FromClassId 20 makes a unidirectional link return null and any
            // other link switch to the backward mapping. An unknown from class name keeps the
            // forward mapping.
            if (fromClass != null && fromClass.ClassId != FromClassId && !fromClass.ParentOf(FromClassId)) 
            {
                // This is the backward link
                if (schemaLink.IsUniDirectionalLink)
                {
                    // Do not have a backward link
                    return null;
                }
                schemaLink = mapper.GetLinkClassBySmName(smLink.NodeType.Name, true);
            }


            // retrieve attribute value
            foreach (INodeAttribute attribute in smLink.Attributes) 
            {
                ISchemaAttribute schemaAttribute = schemaLink.GetAttributeBySmName(attribute.Name);
                if (schemaAttribute != null) 
                {
                    // An empty basic list means an unmapped user reference always falls through to
                    // the referenced object's display value.
                    string value = TranslateAttribute(smLink, 
                        smLink.NodeType.AttributeDefinitions[attribute.Name], 
                        attribute, 
                        new List<string>(), 
                        schemaAttribute.MappedName);

                    // Unlike TranslateObject, empty values are left out of the link's attributes.
                    if (!string.IsNullOrEmpty(value))
                    {
                        mappedLink.AddAttribute(schemaAttribute.MappedName, value);
                    }
                }
            }

            if (smLink.Attributes["OBJECT_ID"] != null) 
            {
                mappedLink.Id = Convert.ToInt32(smLink.Attributes["OBJECT_ID"]);
            }
            if (smLink.Attributes["CLASS_ID"] != null) 
            {
                mappedLink.ClassId = Convert.ToInt16(smLink.Attributes["CLASS_ID"]);
            }
            mappedLink.FromClassId = FromClassId;
            mappedLink.FromObjectId = FromObjectId;
            
            // This means the object is on the TO side
            if (Convert.ToInt16(smLink.Attributes["CLASS_ID1"]) == FromClassId && Convert.ToInt32(smLink.Attributes["OBJECT_ID1"]) == FromObjectId) 
            {
                // The To side is the end that does not match the caller. Example: CLASS_ID1 5 and
                // OBJECT_ID1 7 with a caller of (5, 7) take the To ids from CLASS_ID2 and
                // OBJECT_ID2.
                mappedLink.ToClassId = Convert.ToInt16(smLink.Attributes["CLASS_ID2"]);
                mappedLink.ToObjectId = Convert.ToInt32(smLink.Attributes["OBJECT_ID2"]);
            } 
            else 
            {
                // When the caller matches side 2, or neither side, side 1 is reported as the To
                // end.
                mappedLink.ToClassId = Convert.ToInt16(smLink.Attributes["CLASS_ID1"]);
                mappedLink.ToObjectId = Convert.ToInt32(smLink.Attributes["OBJECT_ID1"]);
            }

            mappedLink.Type = schemaLink.MappedName;

            return mappedLink;
        }


        #endregion

        #region attribute value retrieval functions

        /***
         * These functions are unique for single attribute value retrieval
         ***/
        public string TranslateSingleAttribute(INode SmObject, INodeAttribute attribute, string MatrixAttributeName)
        {
            // Get Schema Mapper for Class and Links
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            // Only class mappings are accepted here, so a link node type throws;
            // MatrixAttributeName comes from the caller rather than from the mapping.
            IInternalSchemaClass schemaClass = (IInternalSchemaClass)mapper.GetClassBySmName(SmObject.NodeType.Name);
            if (schemaClass == null)
            {
                throw new Exception();
            }

            return TranslateAttribute(SmObject, SmObject.NodeType.AttributeDefinitions[attribute.Name], attribute, schemaClass.BasicAttributeFields, MatrixAttributeName);
        }

        private string GetObjectName(ISchemaClass schemaClass, INode SmObject) 
        {
            string name = string.Empty;
            List<string> nameAttributes = schemaClass.NameAttributeFields;
            // Joins the values of the class's name attributes in their listed order, each preceded
            // by a space, skipping any that are null on the node. Example: values X and Y give " X
            // Y"; with none present the name is empty.
            foreach (string smAttribute in nameAttributes) 
            {
                if (SmObject.Attributes[smAttribute] != null) 
                {
                    name = name + " " + SmObject.Attributes[smAttribute];
                }
            }
            return name;
        }

        #endregion

        /// <summary>
        /// Internal function that extracts a single attribute value and returns its string representation.
        /// This function handles specific Data Type Conversion. 
        ///     4/5 --> Displayed Value are shown
        ///     2   --> Date values are shown in a format that the MatrixClient will understand
        /// The rest of the values are return "as is", using ToString()
        /// </summary>
        private string TranslateAttribute(INode SmObject, IAttributeDefinition ClassAttribute, INodeAttribute attribute, 
            List<string> BasicAttributes, string MatrixAttributeName) 
        {
            object attributeValue = null;

            // Get the displayed value of the attribute.
            AttributeTypeEnum attributeType = ClassAttribute.AttributeType.Type;
            // The branch is chosen by the attribute type declared in the class definition, not by
            // the runtime value.
            switch (attributeType)
            {
                case AttributeTypeEnum.Lookup:
                    attributeValue = GetLookupDisplayValue(ClassAttribute, attribute);
                    break;
                case AttributeTypeEnum.Reference:
                    // For reference, need to check if the reference is to user or not 
                    // This is done only for direct attribute, for links - the query to user is used.
                    if (IsReferenceToUser((short)((JalvoVanAttributeDefinition)ClassAttribute).SmAttribute.ReferencedClassId))
                    {
                        attributeValue = GetUserReferenceDisplayValue(ClassAttribute, attribute, 
                                                    BasicAttributes, MatrixAttributeName);
                    }
                    else
                    {
                        attributeValue = GetReferencedObjectDisplayValue(ClassAttribute, attribute); 
                    }
                    break;
                case AttributeTypeEnum.Date:
                    if (SmObject.Attributes[attribute.Name] != null) 
                    {
                        // Dates are formatted by DateTimeConverter; a null date leaves the value
                        // null and so yields an empty string.
                        attributeValue = DateTimeConverter.ConvertToMatrixTimeFormat((DateTime)SmObject.Attributes[attribute.Name]);
                    }
                    break;
                default:
                    attributeValue = SmObject.Attributes[attribute.Name];
                    break;
            }

            // A null from any branch becomes an empty string; anything else is converted with
            // ToString.
            if (attributeValue == null) 
            {
                return string.Empty;
            }
            return attributeValue.ToString();
        }

        #region display value retrievals
        private string GetReferencedObjectDisplayValue(IAttributeDefinition ClassAttribute, INodeAttribute attribute)
        {
            if (m_objectReferencefactory == null)
            {
                m_objectReferencefactory = new JalvoVanReferenceFactory(m_session.ObjectStore);
            }

            // Only positive ids are resolved; a null attribute or a value of zero or less gives an
            // empty string. The value is unboxed as int, so it must hold a boxed int.
            if ( attribute != null && ((int)attribute.Value) > 0)
            { //Testing for empty doesn't work for object references	
                return (string)m_objectReferencefactory.GetReferenceDisplayValue(ClassAttribute,attribute.Value);
            }

            return string.Empty;
        }

        
        private string GetLookupDisplayValue(IAttributeDefinition ClassAttribute, INodeAttribute attribute) 
        {
            if ( m_Lookupfactory == null )
            {
                m_Lookupfactory = new JalvoVanLookupFactory(m_session.ObjectStore);
            }
            ILookup lookup = m_Lookupfactory.GetLookup(ClassAttribute);
            // The attribute's raw value, unboxed as int, is the key into the lookup built for this
            // definition.
            return lookup[(int)attribute.Value];
        }
        
        private string GetUserReferenceDisplayValue(IAttributeDefinition ClassAttribute, INodeAttribute attribute,
            List<string> BasicAttributes, string MatrixAttributeName)
        {
            ISmOperation checkoutOperation;
	
            if (MatrixAttributeName.EndsWith("_locker")) {
                checkoutOperation = m_session.MetaInfo.get_SmOperationByName("CHECKOUT");
            }

            SmSessionUtil sessionUtil = new SmSessionUtilClass();
            // A user is resolved only when the value is non-null and the session utility does not
            // report it as empty.
            if (attribute.Value != null && !sessionUtil.SmMiscUtil.IsValueEmpty(attribute.Value))
            {
                IAdapletSessionManager sessionManager = m_SessionManagerProvider.GetSessionManager();
                string SmUserName = sessionManager.GetSmUserName(Convert.ToInt32(attribute.Value));
                // The id becomes a session user name and then a mapped display name; an empty
                // mapped name means the user has no mapping, and handling continues below.
                string userDisplayedName = sessionManager.GetMappedUserName(SmUserName);
                if (userDisplayedName.Length > 0)
                {
                    // this user is mapped - return the mapped user name
                    return userDisplayedName;
                }
            }

            if (BasicAttributes.Contains(attribute.Name))
            {
                // This is a basic user attribute - return empty string
                return string.Empty;
            }

            // Users with no mapped name and outside the basic list show the referenced USERS
            // object's display value.
            return GetReferencedObjectDisplayValue(ClassAttribute, attribute);
        }

        /// <summary>
        /// This function checks if a reference is a "Users" class reference
        /// </summary>
        /// <param name="ReferencedClassId">The Reference Traget Class Id</param>
        /// <returns>true if the reference is to USERS class, false otherwise</returns>
        private bool IsReferenceToUser(short ReferencedClassId)
        {
            // Queried once per process; later calls only compare against the stored id. Example:
            // if USERS had class id 3, a reference to class 3 returns true and any other class
            // false.
            if (m_usersClassId == -1)
            {
                m_usersClassId = m_session.MetaInfo.GetInternalSmClass("USERS").ClassId;
            }
            return (m_usersClassId == ReferencedClassId);
        }

        #endregion
    }
}
