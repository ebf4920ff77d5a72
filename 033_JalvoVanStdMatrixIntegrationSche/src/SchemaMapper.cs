/*
 * Builds and serves an in-memory schema that maps the background application's classes, link
 * classes, policies and attributes to mapped and display names. CreateSchema logs in as the super
 * user and adds a parentless root class. It then walks each authorized normal class depth first,
 * adding classes with their attributes and policies, and adds link classes only once all classes
 * exist. Every item is also handed to a serializer, whose XML GenerateSchemaXML returns. Names
 * come from an optional mapping file loaded lazily through GetSchemaMappingReader, with the static
 * Get*Representation methods as fallbacks. The lookup methods only read the collections
 * CreateSchema fills, so CreateSchema must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Process-wide mapper reached through Instance; the collections below are filled by
    /// CreateSchema and read by every lookup method.
    /// </summary>
    public class SchemaMapper : ISchemaMapper //Singleton
    {
        /// <summary>
        /// Includes the root class made by CreateJalvoVanBaseClass, which the class lookups hide
        /// because its ParentClass is null.
        /// </summary>
        private ISchemaItemCollection<IInternalSchemaClass> m_classes;
        /// <summary>
        /// Holds forward links under the SmName of the application class and reverse links under
        /// that name plus "_Reverse".
        /// </summary>
        private ISchemaItemCollection<IInternalSchemaLink> m_links;
        private ISchemaItemCollection<IInternalSchemaPolicy> m_policies;
        private ISchemaSerializer m_SchemaSerializer;
        /// <summary>
        /// Lazily loaded by GetSchemaMappingReader and cleared at the end of CreateSchema, so each
        /// schema build loads the mapping again.
        /// </summary>
        private ISchemaMappingReader m_schemaMapperReader;
        private ISchemaMappingRules m_schemaMappingRules;
        private IAdapletSessionManagerProvider m_sessionProvider;
        private ISchemaMappingReaderProvider m_schemaMappingReaderProvider;
        private IConfigurationProvider m_configurationProvider;
        /// <summary>
        /// Static, so the constructor and Create both replace the logger shared by every
        /// SchemaMapper object.
        /// </summary>
        private static ILogger m_logger;
        private static Context m_loggerContext;
        /// <summary>
        /// Gates every use of the mapping reader. CreateSchema sets it to true before scanning, and
        /// GetSchemaMappingReader sets it to false when the mapping cannot be loaded.
        /// </summary>
        private bool m_mappingFileExists;

        /// <summary>
        /// Private so that outside code gets the shared object through Instance or a separately
        /// built one through Create.
        /// </summary>
        private SchemaMapper()
        {
            m_classes = new SchemaItemCollection<IInternalSchemaClass>();
            m_links = new SchemaItemCollection<IInternalSchemaLink>();
            m_policies = new SchemaItemCollection<IInternalSchemaPolicy>();
            m_SchemaSerializer = new SchemaSerializer();
            m_schemaMappingRules = new SchemaMappingRules();
            m_sessionProvider = new AdapletSessionManagerProvider();
            m_schemaMappingReaderProvider = new SchemaMappingReaderProvider();
            m_configurationProvider = new ConfigurationProvider();
            m_logger = new LoggerWrapper();
            m_loggerContext = new Context(typeof(SchemaMapper).Name);
        }

        /// <summary>
        /// For testing purposes only
        /// </summary>
        /// <param name="SessionManagerProvider"></param>
        /// <param name="classes"></param>
        /// <param name="links"></param>
        /// <param name="policies"></param>
        /// <param name="schemaSerializer"></param>
        /// <param name="SchemaMapperReaderProvider"></param>
        /// <param name="schemaMappingRules"></param>
        /// <param name="configurationProvider"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        public ISchemaMapper Create(IAdapletSessionManagerProvider SessionManagerProvider, ISchemaItemCollection<IInternalSchemaClass> classes, ISchemaItemCollection<IInternalSchemaLink> links, ISchemaItemCollection<IInternalSchemaPolicy> policies, ISchemaSerializer schemaSerializer, ISchemaMappingReaderProvider SchemaMapperReaderProvider, ISchemaMappingRules schemaMappingRules, IConfigurationProvider configurationProvider, ILogger logger)
        {
            // The new mapper is returned but not stored in m_instance, so Instance keeps serving
            // its own object. The reader itself is not injected; it still comes from the injected
            // reader provider.
            SchemaMapper schemaMapper = new SchemaMapper();
            schemaMapper.m_sessionProvider = SessionManagerProvider;
            schemaMapper.m_classes = classes;
            schemaMapper.m_links = links;
            schemaMapper.m_policies = policies;
            schemaMapper.m_schemaMappingReaderProvider = SchemaMapperReaderProvider;
            schemaMapper.m_schemaMappingRules = schemaMappingRules;
            schemaMapper.m_configurationProvider = configurationProvider;
            schemaMapper.m_SchemaSerializer = schemaSerializer;
            // m_logger is static, so this assignment also changes the logger used by the shared
            // instance.
            m_logger = logger;
            return schemaMapper;
        }

        /// <summary>
        /// Volatile so that the unlocked null check in Instance never sees a half-built object
        /// published by another thread.
        /// </summary>
        private static volatile SchemaMapper m_instance = null;
        /// <summary>
        /// Also guards the reset of m_instance in CreateSchema's failure path.
        /// </summary>
        private static object m_acessSync = new object();

        public static ISchemaMapper Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both passed the outer check from each
                // building a mapper.
                if (m_instance == null)
                {
                    lock (m_acessSync)
                    {
                        if (m_instance == null)
                            m_instance = new SchemaMapper();
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Returns true as soon as Instance has been read, whether or not CreateSchema has run yet.
        /// </summary>
        public static bool IsInitialized()
        {
            if (m_instance == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method scan the background application and creates the in-memory schema
        /// </summary>
        public void CreateSchema()
        {
            // Any exception here ends in the catch below, which discards the shared instance. The
            // next Instance read then builds an empty mapper instead of one left with a
            // half-filled schema.
            try
            {
                IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();

                string superUserLoginName;
                string superUserPassword;
                // Both values come back as out parameters and are used at once to open the
                // super-user session that the whole scan runs under.
                sessionManager.GetSuperUserLogin(out superUserLoginName, out superUserPassword);

                ISmSession session = sessionManager.GetSmSession(superUserLoginName, superUserPassword);

                if (session.MetaInfo == null)
                {
                    throw new ApplicationException("MetaInfo is null");
                }

                // we start by adding the schema list of Types

                IInternalSchemaClass RootClass = CreateJalvoVanBaseClass();

                // The root goes in first so that every top-level branch below can hang from it,
                // and AddClassToSchema tells direct children apart by their parent having no
                // parent.
                m_classes.Add(RootClass);
                m_SchemaSerializer.AddSchemaClass(RootClass);

                // we scan the application metainfo
                ISmClasses AllSmClasses = session.MetaInfo.SmAllClasses;
                // Set before the first class is created so that CreateSchemaClass tries to load
                // the mapping; that attempt may set it back to false.
                this.m_mappingFileExists = true;

                // Adding all branch classes
                for (int i = 0; i < AllSmClasses.Count; i++)
                {
                    // Only normal classes start branches here. AddClassBranchToSchema then
                    // descends through their authorized children.
                    if (AllSmClasses[i].ClassType == ClassTypeEnum.SM_CLASS_NORMAL)
                    {
                        if (session.UserMetaInfo.CheckAuthorizationOnClass(AllSmClasses[i].ClassId))
                        {
                            AddClassBranchToSchema(session, AllSmClasses[i], RootClass);

                            // Looked up again because AddClassBranchToSchema returns nothing, and
                            // the class may have been refused by IsClassExposable.
                            IInternalSchemaClass schemaClass = m_classes.GetSchemaItemBySmName(AllSmClasses[i].Name);
                            if (schemaClass != null)
                            {
                                AddPolicyToSchema(schemaClass, session, AllSmClasses[i]);
                            }
                        }
                    }
                }

                // Policies are handed over only after the class loop, because classes without
                // state behaviour keep adding their names to one shared "Documents" policy.
                m_SchemaSerializer.AddSchemaPolicies(m_policies.GetAllSchemaItems());

                // Adding all link classes last, so to handle illegal mapping of references
                for (int i = 0; i < AllSmClasses.Count; i++)
                {
                    ISmClass smClass = AllSmClasses[i];
                    // These four class types are the ones AddLinkToSchema handles. CreateLinkClass
                    // drops a link whose endpoint classes are not in m_classes, which is why the
                    // link pass follows the class pass.
                    if (smClass.ClassType == ClassTypeEnum.SM_CLASS_LINK || smClass.ClassType == ClassTypeEnum.SM_CLASS_1_N_LINK || smClass.ClassType == ClassTypeEnum.SM_CLASS_REFERENCE || smClass.ClassType == ClassTypeEnum.SM_CLASS_N_N_REFERENCE)
                    {
                        if (session.UserMetaInfo.CheckAuthorizationOnClass(smClass.ClassId))
                        {
                            AddLinkToSchema(session, smClass);
                        }
                    }
                    else
                    {
                        // we would like to set the default values of all other classes (non-links), this time to setup the systemObject class to have a default policy
                        IInternalSchemaClass schemaClass = m_classes.GetSchemaItemBySmName(smClass.Name);
                        // Only one level is copied. A class whose parent also has no policy keeps
                        // an empty Policy, and the root never gets one.
                        if ((schemaClass != null) && (String.IsNullOrEmpty(schemaClass.Policy)))
                        {
                            if (schemaClass.ParentClass != null)
                            {
                                schemaClass.Policy = schemaClass.ParentClass.Policy;
                            }
                        }
                    }
                }

                // Drops the cached reader so that the next CreateSchema reloads the mapping file.
                m_schemaMapperReader = null;
            }
            catch (Exception)
            {
                lock (m_acessSync)
                {
                    // Cleared under the same lock Instance uses, so no thread can publish a new
                    // instance halfway through the reset.
                    m_instance = null;
                }

                // Rethrows with the original stack trace once the reset is done.
                throw;
            }
        }

        public string GenerateSchemaXML()
        {
            return m_SchemaSerializer.GenerateXml();
        }

        /// <summary>
        /// Resolves the class id through the caller's own session. The result is null when no
        /// session exists for UserName, when the id is unknown, or when the class is not in the
        /// schema.
        /// </summary>
        public ISchemaClass GetClassById(string UserName, short ClassId)
        {
            ISchemaClass schemaClass = null;

            IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
            ISmSession session = sessionManager.GetSmSession(UserName);

            if (session != null)
            {
                ISmClass smClass = session.MetaInfo.get_SmClass(ClassId);
                if (smClass != null)
                {
                    schemaClass = GetClassBySmName(smClass.Name);
                }
            }

            return schemaClass;
        }

        /// <summary>
        /// Example: "JalvoVanTypes" is found in m_classes but returns null because the root has no
        /// ParentClass.
        /// </summary>
        public ISchemaClass GetClassBySmName(string SmClassName)
        {
            IInternalSchemaClass smClassSchema = null;
            smClassSchema = m_classes.GetSchemaItemBySmName(SmClassName);
            if (smClassSchema != null)
            {
                // the root types class has no parent and is not returned.
                if (smClassSchema.ParentClass == null)
                {
                    smClassSchema = null;
                }
            }
            return smClassSchema;
        }

        public ISchemaClass GetClassByMappedName(string MappedClassName)
        {
            IInternalSchemaClass smClassSchema = null;
            smClassSchema = m_classes.GetSchemaItemByMappedName(MappedClassName);
            if (smClassSchema != null)
            {
                // the root types class has no parent and is not returned.
                if (smClassSchema.ParentClass == null)
                {
                    smClassSchema = null;
                }
            }
            return smClassSchema;
        }
        
        /// <summary>
        /// Looks up by mapped name, for example "policy_Documents", not by SmName.
        /// </summary>
        public ISchemaPolicy GetPolicy(string policyName)
        {
            return m_policies.GetSchemaItemByMappedName(policyName);
        }

        /// <summary>
        /// Returns an empty list when the class is not in the schema or the user has no session.
        /// </summary>
        public List<string> GetPossibleLinksForClass(string UserName, string SmClassName)
        {
            List<string> links = new List<string>();

            if (m_classes.GetSchemaItemBySmName(SmClassName) == null)
            {
                return links;
            }

            IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
            ISmSession session = sessionManager.GetSmSession(UserName);

            if (session != null)
            {
                ISmClass fromClass = session.MetaInfo.get_SmClassByName(SmClassName);

                // Creates a new object of the class only so the object store can be asked which
                // link classes could attach to it, in either direction.
                ISmObject obj = session.ObjectStore.NewObject(fromClass.ClassId);
                ISmClasses possibleLinkClasses = session.ObjectStore.GetPossibleLinkClassesForObject(obj, LinkQueryDirectionEnum.SM_LINK_DIRECTION_BOTH);

                for (int i = 0; i < possibleLinkClasses.Count; i++)
                {
                    // Compares the application names, which match forward links only, so each link
                    // class is listed once even when a reverse entry exists.
                    if (m_links.GetSchemaItemBySmName(possibleLinkClasses[i].Name) != null)
                    {
                        links.Add(possibleLinkClasses[i].Name);
                    }
                }
            }
            return links;
        }

        public ISchemaLink GetLinkClassById(string userName, short classId, bool isReverse)
        {
            ISchemaLink linkClassSchema = null;

            IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
            ISmSession session = sessionManager.GetSmSession(userName);

            if (session != null)
            {
                ISmClass smClass = session.MetaInfo.get_SmClass(classId);
                if (smClass != null)
                {
                    linkClassSchema = GetLinkClassBySmName(smClass.Name, isReverse);
                }
            }

            return linkClassSchema;
        }

        /// <summary>
        /// Example: "Connects" with IsReverse true looks up "Connects_Reverse", the SmName that
        /// CreateLinkClass gives the reverse link.
        /// </summary>
        public ISchemaLink GetLinkClassBySmName(string SmLinkClassName, bool IsReverse)
        {
            string linkClassName = SmLinkClassName;

            if (IsReverse)
            {
                linkClassName += "_Reverse";
            }

            return m_links.GetSchemaItemBySmName(linkClassName);
        }

        public ISchemaLink GetLinkClassByMappedName(string MappedLinkClassName)
        {
            return m_links.GetSchemaItemByMappedName(MappedLinkClassName);
        }

        public List<string> GetAllSmClassNames()
        {
            return m_classes.GetSmItemNames();
        }

        public List<string> GetAllSmLinkClassNames()
        {
            return m_links.GetSmItemNames();
        }

        public List<string> GetAllMappedClassNames()
        {
            return m_classes.GetMappedItemNames();
        }

        /// <summary>
        /// Root included: m_classes holds the root class, so its "JalvoVan Types" display name is
        /// listed too.
        /// </summary>
        public List<string> GetAllClassDisplayNames()
        {
            List<IInternalSchemaClass> schemaItems = m_classes.GetAllSchemaItems();
            List<string> displayTitles = new List<string>(schemaItems.Count);

            foreach (IInternalSchemaClass schemaItem in schemaItems)
            {
                displayTitles.Add(schemaItem.DisplayName);
            }
            return displayTitles;
        }

        /// <summary>
        /// Only the attribute name is lowercased, then every space becomes an underscore. Example:
        /// "Part Doc" and "Weight" give "attribute_ST_Part_Doc_weight".
        /// </summary>
        public static string GetDefaultMappedAttributeRepresentation(string className, string attributeName)
        {
            string finalName = @"attribute_ST_" + className + @"_" + attributeName.ToLower();
            return finalName.Replace(' ', '_');
        }

        /// <summary>
        /// Spaces and case are kept. Example: "Part" and "Net Weight" give "ST Part Net Weight".
        /// </summary>
        public static string GetDefaultDisplayAttributeRepresentation(string className, string attributeName)
        {
            string finalAttributeName = attributeName;
            return "ST " + className + " " + finalAttributeName;
        }

        /// <summary>
        /// Example: "Part Doc" gives "type_ST_Part_Doc".
        /// </summary>
        public static string GetDefaultMappedClassRepresentation(string className)
        {
            string finalName = @"type_ST_" + className;
            return finalName.Replace(' ', '_');
        }

        public static string GetDefaultDisplayClassRepresentation(string classDisplayName)
        {
            string finalClassDisplayName = classDisplayName;
            return "ST " + finalClassDisplayName;
        }

        #region properties

        /// <summary>
        /// The setters swap the whole collection, and later lookups and schema builds use whatever
        /// collection is set.
        /// </summary>
        public ISchemaItemCollection<IInternalSchemaClass> Classes
        {
            get { return m_classes; }
            set { m_classes = value; }
        }

        internal ISchemaItemCollection<IInternalSchemaPolicy> Policies
        {
            get { return m_policies; }
            set { m_policies = value; }
        }

        internal ISchemaItemCollection<IInternalSchemaLink> Links
        {
            get { return m_links; }
            set { m_links = value; }
        }

        #endregion

        #region Private

        /// <summary>
        /// Depth first: the class is added before its children, so each child's ParentClass already
        /// has its name and basic fields for AddClassToSchema to copy.
        /// </summary>
        private void AddClassBranchToSchema(ISmSession session, ISmClass smClass, IInternalSchemaClass ParentClass)
        {
            IInternalSchemaClass newClass = AddClassToSchema(smClass, ParentClass);

            // A null result means the class is not exposable, and then none of its descendants are
            // visited either.
            if (newClass != null)
            {
                if (smClass.HasChildren)
                {
                    // now we add all i's children branch
                    ISmClasses AllDirectChildren = smClass.DirectChildClasses;
                    for (int i = 0; i < AllDirectChildren.Count; i++)
                    {
                        // Children the session user is not authorized on are skipped along with
                        // their whole subtree.
                        if (session.UserMetaInfo.CheckAuthorizationOnClass(AllDirectChildren[i].ClassId))
                        {
                            AddClassBranchToSchema(session, AllDirectChildren[i], newClass);
                        }
                    }
                }
            }
        }

        private IInternalSchemaClass AddClassToSchema(ISmClass smClass, IInternalSchemaClass ParentClass)
        {
            // Returns null without touching m_classes or the serializer, which makes
            // AddClassBranchToSchema stop at this class.
            if (!m_schemaMappingRules.IsClassExposable(smClass.ClassType, smClass.IsService))
            {
                return null;
            }

            IInternalSchemaClass newClass = CreateSchemaClass(smClass, ParentClass);

            m_classes.Add(newClass);

            // The cast requires Attributes to be the concrete SchemaItemCollection, since
            // AddAttributesToClass takes that type.
            AddAttributesToClass((SchemaItemCollection<IInternalSchemaAttribute>)newClass.Attributes, smClass);

            // A parent with no parent is the root, so this class is a top-level branch and works
            // out its own identifier and basic fields. Deeper classes take these fields from their
            // parent.
            if (ParentClass.ParentClass == null) // if the parent class is SystemObject
            {
                AddPrimaryIdentifierAttributes(newClass, smClass);
                AddBasicAttributes(newClass, smClass);
            }
            else // we should be inehriting the basic attributes from the parents
            {
                // The names are copied through an array into the child's own lists, so later
                // additions to the child do not change the parent's lists.
                string[] nameFields = new string[ParentClass.NameAttributeFields.Count];
                ParentClass.NameAttributeFields.CopyTo(nameFields);
                newClass.NameAttributeFields.AddRange(nameFields);

                string[] basicFields = new string[ParentClass.BasicAttributeFields.Count];
                ParentClass.BasicAttributeFields.CopyTo(basicFields);
                newClass.BasicAttributeFields.AddRange(basicFields);
            }

            // Serialized only after attributes and name and basic fields are set.
            m_SchemaSerializer.AddSchemaClass(newClass);
            return newClass;
        }


        private IInternalSchemaClass CreateSchemaClass(ISmClass smClass, IInternalSchemaClass ParentClass)
        {
            IInternalSchemaClass newClass = new SchemaClass();
            string className = string.Empty;
            string classDisplayName = string.Empty;

            newClass.SmName = smClass.Name;

            // The flag is checked twice because GetSchemaMappingReader may set it to false when
            // the mapping cannot be loaded. The reader it returns is then not used.
            if (this.m_mappingFileExists)
            {
                ISchemaMappingReader smReader = GetSchemaMappingReader();
                if (this.m_mappingFileExists)
                {
                    smReader.GetMappedClassNames(newClass.SmName, out className, out classDisplayName);
                }
            }

            // No mapped name means defaults. Example: "Part" gets "type_ST_Part" and "ST Part".
            if (string.IsNullOrEmpty(className))
            {
                newClass.MappedName = SchemaMapper.GetDefaultMappedClassRepresentation(smClass.Name);
                newClass.DisplayName = SchemaMapper.GetDefaultDisplayClassRepresentation(smClass.Name);
            }
            else
            {
                newClass.MappedName = className;
                // A mapped name without a mapped display name still gets the default display "ST "
                // plus the application name.
                if (string.IsNullOrEmpty(classDisplayName))
                {
                    newClass.DisplayName = SchemaMapper.GetDefaultDisplayClassRepresentation(smClass.Name);
                }
                else
                {
                    newClass.DisplayName = classDisplayName;
                }

            }

            newClass.ParentClass = ParentClass;

            return newClass;
        }

        private IInternalSchemaClass CreateJalvoVanBaseClass()
        {
            IInternalSchemaClass newClass = new SchemaClass();

            newClass.SmName = "JalvoVanTypes";
            newClass.DisplayName = "JalvoVan Types";
            newClass.MappedName = "type_JalvoVanTypes";
            newClass.ParentClass = null;
            return newClass;
        }

        private void AddAttributesToClass(SchemaItemCollection<IInternalSchemaAttribute> SchemaAttributes, ISmClass smClass)
        {
            // Link and reference classes always expose all attributes, as does any class when no
            // mapping file is in use.
            bool ExposeAllAttributes = true;
            if ((smClass.ClassType != ClassTypeEnum.SM_CLASS_LINK) &&
                (smClass.ClassType != ClassTypeEnum.SM_CLASS_1_N_LINK) &&
                (smClass.ClassType != ClassTypeEnum.SM_CLASS_REFERENCE) &&
                (smClass.ClassType != ClassTypeEnum.SM_CLASS_N_N_REFERENCE)
                && this.m_mappingFileExists)
            {
                ISchemaMappingReader schemaReader = GetSchemaMappingReader();
                bool schemaToBeExamined;
                ExposeAllAttributes = schemaReader.ExposeAllAttributes(smClass.Name, out schemaToBeExamined);
                // Filtering applies only when the reader reports that the class is to be examined
                // and also that not all attributes are exposed. Every other combination exposes
                // all attributes.
                if (schemaToBeExamined && !ExposeAllAttributes)
                {
                    ExposeAllAttributes = false;
                }
                else
                {
                    ExposeAllAttributes = true;
                }
            }

            ISmClassAttributes Attributes = smClass.SpecificAttributes;
            Dictionary<string, int> attributeDisplayNames = new Dictionary<string, int>();
            for (int i = 0; i < Attributes.Count; i++)
            {
                // Passing !ExposeAllAttributes makes CreateAttributeClass demand a mapped name and
                // drop any attribute that has none.
                IInternalSchemaAttribute newAttribute = CreateAttributeClass(Attributes[i], smClass.Name, !ExposeAllAttributes);
                if (newAttribute!=null)
                {
                    // Duplicates are found case-insensitively. Example: three attributes displayed
                    // "ST Part Weight" become "ST Part Weight", "ST Part Weight1" and "ST Part
                    // Weight2", with the counter moving from 1 to 3.
                    string displayName = newAttribute.DisplayName.ToLower();
                    if (attributeDisplayNames.ContainsKey(displayName))
                    {
                        string newDisplayName = newAttribute.DisplayName + Convert.ToString(attributeDisplayNames[displayName]);
                        attributeDisplayNames[displayName] = attributeDisplayNames[displayName] + 1;
                        newAttribute.DisplayName = newDisplayName;
                    }
                    else
                    {
                        attributeDisplayNames.Add(displayName, 1);
                    }
                    SchemaAttributes.Add(newAttribute);

                }
            }
        }

        // return null if attribute is defined as a service
        private IInternalSchemaAttribute CreateAttributeClass(ISmClassAttribute attribute, string ClassName, bool CheckMapping)
        {
            // Service attributes are never exposed, whatever the mapping says.
            if (attribute.Service)
                return null;

            IInternalSchemaAttribute newSchemaAttribute = new SchemaAttribute();

            newSchemaAttribute.SmName = attribute.Name;
            newSchemaAttribute.Type = m_schemaMappingRules.GetExposedAttributeType(attribute.AttributeType);
            // The display name is built from the attribute's external name, while the default
            // mapped name below uses its internal Name.
            newSchemaAttribute.DisplayName = GetDefaultDisplayAttributeRepresentation(ClassName, attribute.ExternalName);

            if (CheckMapping)
            {
                string attributeName = string.Empty;
                if (this.m_mappingFileExists)
                {
                    ISchemaMappingReader smReader = GetSchemaMappingReader();
                    attributeName = smReader.GetMappedAttributeName(ClassName, newSchemaAttribute.SmName);
                }

                // When mapping is required, an attribute without a mapped name is left out. This
                // includes the case where no mapping file is in use.
                if (string.IsNullOrEmpty(attributeName))
                {
                    return null;
                }
                else
                {
                    newSchemaAttribute.MappedName = attributeName;
                }
            }
            else
            {
                newSchemaAttribute.MappedName = GetDefaultMappedAttributeRepresentation(ClassName, attribute.Name);
            }

            return newSchemaAttribute;
        }

        /// <summary>
        /// Only identifier attributes that made it into the schema become name fields, so service
        /// or unmapped ones are skipped.
        /// </summary>
        private void AddPrimaryIdentifierAttributes(IInternalSchemaClass schemaClass, ISmClass smClass)
        {
            ISmClassAttributes PrimaryIdentifierAttributes = smClass.PrimaryIdentifier;
            if (PrimaryIdentifierAttributes != null)
            {
                for (int i = 0; i < PrimaryIdentifierAttributes.Count; i++)
                {
                    if (schemaClass.Attributes.GetSchemaItemBySmName(PrimaryIdentifierAttributes[i].Name) != null)
                    {
                        schemaClass.NameAttributeFields.Add(PrimaryIdentifierAttributes[i].Name);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for top-level branches. Deeper classes copy BasicAttributeFields from their
        /// parent.
        /// </summary>
        private void AddBasicAttributes(IInternalSchemaClass schemaClass, ISmClass smClass)
        {
            for (int i = 0; i < Constants.SmBasicAttributesNames.Length; i++)
            {
                IInternalSchemaAttribute schemaAttribute = (IInternalSchemaAttribute)schemaClass.GetAttributeBySmName(Constants.SmBasicAttributesNames[i]);
                if (schemaAttribute != null)
                {
                    // Already exposed, so the attribute is only marked basic and recorded once in
                    // BasicAttributeFields.
                    schemaAttribute.IsBasic = true;
                    if (!schemaClass.BasicAttributeFields.Contains(schemaAttribute.SmName))
                    {
                        schemaClass.BasicAttributeFields.Add(schemaAttribute.SmName);
                    }
                }
                else
                {
                    // A basic attribute that AddAttributesToClass left out, for example through
                    // the mapping filter, is added here with default mapped and display names,
                    // provided the class defines it specifically.
                    ISmClassAttribute smAttribute = smClass.SpecificAttributes.ItemByName(Constants.SmBasicAttributesNames[i]);
                    if (smAttribute != null)
                    {
                        // Uses the constant name, lowercased by the helper, rather than
                        // smAttribute.Name.
                        string attributeMappedName = SchemaMapper.GetDefaultMappedAttributeRepresentation(schemaClass.SmName, Constants.SmBasicAttributesNames[i]);
                        IInternalSchemaAttribute newAttribute = new SchemaAttribute(smAttribute.Name, attributeMappedName, SchemaMapper.GetDefaultDisplayAttributeRepresentation(smClass.Name, smAttribute.ExternalName), m_schemaMappingRules.GetExposedAttributeType(smAttribute.AttributeType), true);
                        schemaClass.Attributes.Add(newAttribute);

                        if (!schemaClass.BasicAttributeFields.Contains(newAttribute.SmName))
                        {
                            schemaClass.BasicAttributeFields.Add(newAttribute.SmName);
                        }
                    }
                }
            }
        }

        // When a link is found, a set of links composed of one/two links are builts wrom the valid combinations:
        // If the link is defined as a service, it is ignored
        // The combinations are:
        // UniDirectionalLink - forward (default)
        // BiDirectionalLink - forward+reverse (if link is not defined as UniDirectional)
        private void AddLinkToSchema(ISmSession session, ISmClass SmClass)
        {
            // Service link classes are skipped, so they get neither a forward nor a reverse entry.
            if (SmClass.IsService)
                return;

            var forwardLink = CreateLinkClass(session, SmClass, false);
            if (forwardLink != null)
            {
                // Link classes bypass the mapping filter in AddAttributesToClass, so every
                // non-service attribute gets default names built from the link class name.
                AddAttributesToClass((SchemaItemCollection<IInternalSchemaAttribute>)forwardLink.Attributes, SmClass);

                this.m_links.Add(forwardLink);
                this.m_SchemaSerializer.AddSchemaLink(forwardLink);

                // checking if the link is unidirectional.
                var unidirectionalMechanism = session.MetaInfo.get_MechanismId("TDM_DIRECTIONAL_LINK");
                // A class managed by the directional-link mechanism keeps only its forward entry.
                // Any other class also gets a reverse entry.
                if (!SmClass.MechanismManaged(unidirectionalMechanism))
                {
                    forwardLink.IsUniDirectionalLink = false;
                    IInternalSchemaLink reverseLink = CreateLinkClass(session, SmClass, true);
                    if (reverseLink != null)
                    {
                        // The reverse link is given the forward link's Attributes collection
                        // instead of building its own.
                        reverseLink.Attributes = forwardLink.Attributes;
                        // Added after the forward link, so the reverse link's display-name check
                        // in CreateLinkClass runs against a collection that already holds the
                        // forward link.
                        this.m_links.Add(reverseLink);
                        reverseLink.IsUniDirectionalLink = false;
                        m_SchemaSerializer.AddSchemaLink(reverseLink);
                    }
                }
            }
        }

        private IInternalSchemaLink CreateLinkClass(ISmSession session, ISmClass SmClass, bool ReverseLink)
        {
            IInternalSchemaLink linkClass = new SchemaLink();
            linkClass.SmName = SmClass.Name;
            linkClass.MappedName = "relationship_ST_" + SmClass.Name;
            linkClass.DisplayName = "ST " + SmClass.ExternalName;

            // checks if the display name already exists. If so, adds a number in the end of the name.
            var displayNames = m_links.GetAllSchemaItemsDisplayNames();
            // Example: if "ST Connects" and "ST Connects_1" are already taken, the loop tries _1,
            // then _2, and settles on "ST Connects_2".
            if(displayNames.Contains(linkClass.DisplayName))
            {
                var i = 1;
                while (true)
                {
                    var currentDisplayName = linkClass.DisplayName + "_" + i;

                    if (!displayNames.Contains(currentDisplayName))
                    {
                        linkClass.DisplayName = currentDisplayName;
                        break;
                    }
                    i += 1;
                }
            }

            // The suffix is added after the numbering, so a reverse link ends up as, for example,
            // "ST Connects_1_Reverse".
            if (ReverseLink)
            {
                linkClass.SmName = linkClass.SmName + "_Reverse";
                linkClass.MappedName = linkClass.MappedName + "_Reverse";
                linkClass.DisplayName = linkClass.DisplayName + "_Reverse";
            }

            // Spaces are replaced only in the mapped name. SmName and DisplayName keep theirs.
            linkClass.MappedName = linkClass.MappedName.Replace(' ', '_');

            // obtaining object connected via the link
            int class1 = SmClass.Attributes["OBJECT_ID1"].ReferencedClassId;
            int class2 = SmClass.Attributes["OBJECT_ID2"].ReferencedClassId;

            ISmClass object1 = session.MetaInfo.get_SmClass((short)class1);
            ISmClass object2 = session.MetaInfo.get_SmClass((short)class2);

            if ((object1 == null) || (object2 == null))
            {
                return null;
            }

            // A link to a class that is not in the schema, for example one that is unauthorized or
            // not exposable, is dropped. This is why links come after all classes.
            if ((m_classes.GetSchemaItemBySmName(object1.Name) == null) || (m_classes.GetSchemaItemBySmName(object2.Name) == null))
            {
                return null;
            }

            // The reverse entry swaps the endpoints, so it goes from the OBJECT_ID2 class to the
            // OBJECT_ID1 class.
            if (!ReverseLink)
            {
                linkClass.FromClass = object1.Name;
                linkClass.ToClass = object2.Name;
            }
            else
            {
                linkClass.FromClass = object2.Name;
                linkClass.ToClass = object1.Name;
            }

            return linkClass;
        }


        private void AddPolicyToSchema(IInternalSchemaClass newClass, ISmSession session, ISmClass smClass)
        {
            string policyName;
            string policyExternalName;
            // Classes without state behaviour share one "Documents" policy. The first such class
            // creates it with its own states, and later ones only add their names to
            // GovernedClassNames.
            if (!this.m_schemaMappingRules.ClassSupportsStateBehavior(session, smClass))
            {
                IInternalSchemaPolicy docSchemaPolicyExists = m_policies.GetSchemaItemBySmName("Documents");
                if (docSchemaPolicyExists != null)
                {
                    docSchemaPolicyExists.GovernedClassNames.Add(newClass.SmName);
                    newClass.Policy = docSchemaPolicyExists.MappedName;
                    return;
                }

                policyName = "Documents";
                policyExternalName = "Documents Policy";
            }
            else
            {
                // A class with state behaviour gets its own policy, named after the class and
                // mapped as "policy_" plus that name.
                policyName = smClass.Name;
                policyExternalName = smClass.ExternalName;
            }

            IInternalSchemaPolicy schemaPolicy = CreatePolicy(policyName, policyExternalName);
            AddStatesToPolicy(schemaPolicy, session, smClass);
            schemaPolicy.GovernedClassNames.Add(newClass.SmName);
            newClass.Policy = schemaPolicy.MappedName;

            // Added last, so the GetSchemaItemBySmName("Documents") check above only finds the
            // shared policy once the first such class has gone through here.
            m_policies.Add(schemaPolicy);
        }

        private IInternalSchemaPolicy CreatePolicy(string PolicyName, string PolicyExternalName)
        {
            IInternalSchemaPolicy schemaPolicy = new SchemaPolicy();
            schemaPolicy.SmName = PolicyName;
            schemaPolicy.MappedName = "policy_" + PolicyName;
            schemaPolicy.DisplayName = PolicyExternalName;

            return schemaPolicy;
        }

        private static void AddStatesToPolicy(IInternalSchemaPolicy Policy, ISmSession session, ISmClass smClass)
        {
            Dictionary<string, string> stateCollection = new Dictionary<string, string>();

            // A null result leaves the policy with an empty state map.
            ISmObjects states = session.MetaInfo.get_StatesForClass(smClass.ClassId);
            if (states != null)
            {
                for (int i = 0; i < states.Count; i++)
                {
                    string state = states[i].Data.get_ValueAsString("TDM_NAME");
                    if (!string.IsNullOrEmpty(state))
                    {
                        // Maps each named state to "state_" plus its name, for example "Released"
                        // to "state_Released". Dictionary.Add throws on a repeated name, and
                        // CreateSchema's catch then resets the instance.
                        stateCollection.Add(state, "state_" + state);
                    }
                }
            }

            Policy.States = stateCollection;
        }

        private string GetSchemaMappingFilePath()
        {
            string mappingFilePath = string.Empty;
            object result = null;
            IConfiguration systemConfiguration = m_configurationProvider.CreateConfiguration();

            if (systemConfiguration != null)
            {
                // The value is read from the "schemaMappingFileLocation" key of the
                // "jalvovan.std.MatrixIntegration.config" section. It stays null when there is no
                // configuration.
                result = systemConfiguration["jalvovan.std.MatrixIntegration.config", "schemaMappingFileLocation"];
            }

            if (result != null)
            {
                mappingFilePath = result.ToString();
                m_logger.Log(LogTypes.Debug, "Schema Mapping File is located at {0}", m_loggerContext, mappingFilePath);
            }
            else
            {
                m_logger.Log(LogTypes.Debug, "System Configuration doesn't define schema mapping file location", m_loggerContext);
            }

            // An empty string means no location is configured, and GetSchemaMappingReader treats
            // that as having no mapping file.
            return mappingFilePath;
        }

        private ISchemaMappingReader GetSchemaMappingReader()
        {
            // The reader is loaded at most once per CreateSchema; after a failure it stays null
            // and the next call tries again.
            if (m_schemaMapperReader == null)
            {
                string mappingFilePath = GetSchemaMappingFilePath();
                try
                {
                    m_schemaMapperReader = this.m_schemaMappingReaderProvider.GetSchemaMappingReader(mappingFilePath);
                    this.m_mappingFileExists = true;
                }
                catch (FileNotFoundException)
                {
                    // A missing file is acceptable only when no path was configured. A configured
                    // path that is not found is rethrown and ends up in CreateSchema's catch.
                    this.m_mappingFileExists = false;

                    if (!string.IsNullOrEmpty(mappingFilePath))
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    // Any other failure is treated as no mapping file: the flag goes false and
                    // null is returned, so callers that check the flag fall back to default names.
                    this.m_mappingFileExists = false;
                }
            }
            return m_schemaMapperReader;
        }

        #endregion
    }
}
