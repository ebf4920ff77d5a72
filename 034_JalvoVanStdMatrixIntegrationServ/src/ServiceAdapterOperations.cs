/*
 * Exposes Matrix-style business-object, attribute, relationship and file operations on top of
 * JalvoVan data. Most public calls first require an initialized schema, then get the user's
 * session, build query definitions, run them through a QueryExecuter and convert the result nodes
 * into mxffff types. Results are cached in the static ObjectsCache, mostly for one minute. The
 * cache lets later calls skip queries, and it lets getSingleAttribute fetch several objects in one
 * request. Init must create the schema before the operations that call CheckAdapletInitialization
 * will run, and commit or abort close the user's session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.MatrixIntegration.Queries;
using JalvoVan.Std.MatrixIntegration.SchemaMappings;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.MatrixIntegration.Files;
using System.Web.Caching;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	/// <summary>
	/// Holds no per-request state: every call builds its own queries and executors, and only the
	/// injected services below are shared between calls.
	/// </summary>
	public class ServiceAdapterOperations
	{
		private ILogger m_logger;
		private Context m_loggerContext;
		/// <summary>
		/// Maps Matrix types, name and revision patterns, and attribute names onto JalvoVan class
		/// and attribute names, and supplies the basic and name attribute lists used in selects.
		/// </summary>
		private IMatrixTranslationServices m_matrixTranslationServices;
		/// <summary>
		/// Source of the session manager that hands out a session per user name and closes it in
		/// commit and abort.
		/// </summary>
		private IAdapletSessionManagerProvider m_sessionProvider;
		/// <summary>
		/// Source of the schema mapper that resolves class ids, Sm names and mapped attribute
		/// names, and that reports or creates the schema.
		/// </summary>
		private ISchemaMapperProvider m_schemaMapperProvider;

		/// <summary>
		/// The parameterless constructor wires the concrete services; the other constructor lets
		/// callers supply replacements.
		/// </summary>
		public ServiceAdapterOperations(): this(new MatrixTranslationServices(), new LoggerWrapper(),
			new AdapletSessionManagerProvider(),new SchemaMapperProvider())
		{
		}

		public ServiceAdapterOperations(IMatrixTranslationServices matrixTranslationServices, ILogger logger, IAdapletSessionManagerProvider SessionProvider, ISchemaMapperProvider SchemaMapperProvider)
		{
			m_matrixTranslationServices = matrixTranslationServices;

			m_logger = logger;
			// Every message this class logs is tagged with this context.
			m_loggerContext = new Context("ServiceAdapterOperations");

			m_sessionProvider = SessionProvider;

			m_schemaMapperProvider = SchemaMapperProvider;

		}

		/// <summary>
		/// Splits one logical result set, spread over several collections, into a single page.
		/// Returns one JalvoVanPagedCollection per source collection that the page touches.
		/// Example: the collections have counts 5 and 7, pageSize is 4 and pageNumber is 2.
		/// startingIndex becomes 5, which still falls inside the first collection, so the page is
		/// item 5 of the first collection plus items 1 to 3 of the second.
		/// </summary>
		private static JalvoVanPagedCollection[] GetObjectsByPage(ICollection[] sourceCollections, int pageSize, int pageNumber)
		{
			// get the all index range between the arrays
			int startingIndex;
			// A page number of zero or below is treated as the first page, so the page always
			// starts at item 1.
			if (pageNumber <= 1)
			{
				startingIndex = 1; // takes the pageSize on first page
			}
			else
			{
				startingIndex = ((pageNumber - 1) * pageSize) + 1;
			}
			int currentSourceCollectionIndex = 0;
			// Skips whole collections that end before the start and subtracts their counts, so
			// startingIndex becomes 1-based within the collection where the page begins. With
			// counts 5 and 7, page size 4 and page 3, the start is 9; the first collection moves
			// it to 4, and the page is items 4 to 7 of the second collection.
			for (; currentSourceCollectionIndex < sourceCollections.Length; currentSourceCollectionIndex++)
			{
				if (sourceCollections[currentSourceCollectionIndex].Count >= startingIndex)
				{
					break;
				}
				else
				{
					startingIndex = startingIndex - sourceCollections[currentSourceCollectionIndex].Count;
				}
			}
			// If the page starts after the last item, or sourceCollections is empty, the method
			// returns an empty array.
			if (currentSourceCollectionIndex == sourceCollections.Length)
			{
				// no such page exists
				return new JalvoVanPagedCollection[0];
			}
			List<JalvoVanPagedCollection> reultCollection = new List<JalvoVanPagedCollection>();
			int countedItemsOnPage = 0;
			bool isDonePage = false;
			for (int i = currentSourceCollectionIndex; i < sourceCollections.Length; i++)
			{
				int j = 0;
				JalvoVanPagedCollection currentResult = new JalvoVanPagedCollection();
				foreach (INode node in sourceCollections[i])
				{
					j++;
					if (j >= startingIndex)
					{
						// The size check runs before an item is added. If the page fills exactly
						// at the end of a collection, the next collection is still visited and
						// adds an empty JalvoVanPagedCollection before the loop stops. A pageSize
						// of 0 returns a single empty collection.
						if (countedItemsOnPage == pageSize)
						{
							isDonePage = true;
							break;
						}
						currentResult.Add(node);
						countedItemsOnPage++;
					}
				}
				// From the second collection on, j starts at 1, so a start of 0 takes every item
				// until the page is full.
				startingIndex = 0;
				reultCollection.Add(currentResult);
				if (isDonePage)
				{
					break;
				}
			}
			return reultCollection.ToArray();
		}

		/// <summary>
		/// Translates the Matrix query patterns into one or more JalvoVan query definitions and
		/// runs them in the user's session. The executor's collections are returned unchanged, so
		/// the caller decides whether to page or convert them.
		/// </summary>
		private ICollection[] GetJalvoVanResultForMatrixQueries(string user, string typePattern, string namePattern,
			string revPattern, string ownerPattern, string where)
		{
			ISmSession session = GetSmSessionForUser(user);

			QueryExecuter queryExecuter = new QueryExecuter(session,
					new JalvoVanQueryDefinitionFactory(), new LoggerWrapper(),
					new JalvoVanNodeTypeFactory(session.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo),
					new OrderByItemFactory(),
					new JalvoVan.Std.MatrixIntegration.Queries.NodesStorageProvider(),
					new JalvoVan.Std.MatrixIntegration.Queries.JalvoVanNodeFactoryCreator(),
					new QueryDefinitionCreatorFactory(), -1);

			///////////////////////////////////////////////////// 
			// Convert Matrix XML Request to JalvoVanQueryDef 
			/////////////////////////////////////////////////////
			MatrixOneXMLQueryConvertor converter = new MatrixOneXMLQueryConvertor(session, new LoggerWrapper(),
				namePattern, ownerPattern, revPattern, typePattern, where, m_matrixTranslationServices);

			// The convertor may produce several query definitions for one Matrix request, and they
			// are run together in a single Execute call.
			BasicQueryDefinition[] queriesToExecute = converter.Convert();
			///////////////////////////////////////////////////// 
			// Execute the query!!!!! 
			/////////////////////////////////////////////////////
			return queryExecuter.Execute(queriesToExecute);
		}

		/// <summary>
		/// The session manager is fetched on each call, and the session is looked up by user name.
		/// </summary>
		private ISmSession GetSmSessionForUser(string userName)
		{
			IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
			return sessionManager.GetSmSession(userName);
		}

		/// <summary>
		/// Builds a mixed list in input order. Link nodes become relationships translated from
		/// their first end (CLASS_ID1, OBJECT_ID1), and every other node becomes a business object.
		/// </summary>
		private static mxffffBasics[] ConvertJalvoVanToMatrixObjects(string user, ICollection[] objects)
		{
			List<mxffffBasics> convertedCollection = new List<mxffffBasics>();
			ObjectTranslator translator = new ObjectTranslator(user);
			foreach (ICollection collection in objects)
			{
				foreach (INode currentNode in collection)
				{
					if (currentNode is ILink)
					{
						// Convert.ToInt16 throws if the stored class id is outside the Int16
						// range.
						Int16 currentClassId = Convert.ToInt16(currentNode.Attributes["CLASS_ID1"]);
						int currentObjectId = Convert.ToInt32(currentNode.Attributes["OBJECT_ID1"]);
						IMappedLink newMappedLink = translator.TranslateLink(currentNode as ILink, currentClassId, currentObjectId);
						convertedCollection.Add(JalvoVanLinkToRelationship.Convert(newMappedLink));
					}
					else
					{
						IMappedObject newMappedObject = translator.TranslateObject(currentNode);
						convertedCollection.Add(JalvoVanObjectToBuisnessObject.Convert(newMappedObject));
					}
				}
			}
			return convertedCollection.ToArray();
		}

		/// <summary>
		/// Treats every node as an object, with no link check, and flattens all collections into
		/// one array in their original order.
		/// </summary>
		private static mxffffBusinessObject[] ConvertJalvoVanToBusinessObjects(string user, ICollection[] objects)
		{
			List<mxffffBusinessObject> convertedCollection = new List<mxffffBusinessObject>();
			ObjectTranslator translator = new ObjectTranslator(user);
			foreach (ICollection collection in objects)
			{
				foreach (INode currentNode in collection)
				{
					IMappedObject newMappedObject = translator.TranslateObject(currentNode);
					convertedCollection.Add(JalvoVanObjectToBuisnessObject.Convert(newMappedObject));
				}
			}
			return convertedCollection.ToArray();
		}

		/// <summary>
		/// The typed foreach casts every item to ILink, so the collections must hold only links.
		/// FromTo chooses which end's class and object ids are passed to the translator: end 1 when
		/// true, end 2 when false.
		/// </summary>
		private static mxffffRelationship[] ConvertJalvoVanLinksToRelationships(string user, ICollection[] links, bool FromTo)
		{
			List<mxffffRelationship> convertedCollection = new List<mxffffRelationship>();
			ObjectTranslator translator = new ObjectTranslator(user);
			foreach (ICollection collection in links)
			{
				foreach (ILink currentNode in collection)
				{
					Int16 currentClassId;
					int currentObjectId;
					if (FromTo)
					{
						currentClassId = Convert.ToInt16(currentNode.Attributes["CLASS_ID1"]);
						currentObjectId = Convert.ToInt32(currentNode.Attributes["OBJECT_ID1"]);
					}
					else
					{
						currentClassId = Convert.ToInt16(currentNode.Attributes["CLASS_ID2"]);
						currentObjectId = Convert.ToInt32(currentNode.Attributes["OBJECT_ID2"]);
					}
					IMappedLink newMappedLink = translator.TranslateLink(currentNode, currentClassId, currentObjectId);
					convertedCollection.Add(JalvoVanLinkToRelationship.Convert(newMappedLink));
				}
			}
			return convertedCollection.ToArray();
		}

		/// <summary>
		/// Groups the requested object ids by class name so that each class can be queried once.
		/// OIDs that decode to (3,10), (3,10), (3,11) and (5,2) give the name of class 3 mapped to
		/// [10, 11] and the name of class 5 mapped to [2]. GetClassNameById throws for a class id
		/// that the schema does not know.
		/// </summary>
		private Hashtable CreateClassNameObjectIdsTable(string user, mxffffString[] oids)
		{
			Hashtable classNameObjectIdTable = new Hashtable();
			foreach (mxffffString oid in oids)
			{
				short classId;
				int objectId;
				OidConverter.ConvertFromOid(oid.@string, out classId, out objectId);
				string className = GetClassNameById(user, classId);
				if (!classNameObjectIdTable.ContainsKey(className))
				{
					classNameObjectIdTable.Add(className, new List<int>());
				}
				List<int> currentIdList = (List<int>)classNameObjectIdTable[className];
				// Duplicate object ids are dropped with a linear search of the list, so repeated
				// OIDs lead to only one query condition.
				if (!currentIdList.Exists(delegate(int i)
				{
					return i == objectId;
				})) // not already inside of list
				{
					currentIdList.Add(objectId);
				}
			}
			return classNameObjectIdTable;
		}

		/// <summary>
		/// Builds one NodesQueryDefinition per class, selecting the requested attributes of that
		/// class's objects, and runs them all in one Execute call. A null oids array returns an
		/// empty array without opening a session. Hashtable key order is undefined, so the
		/// collections do not follow the input OID order, and callers match nodes by CLASS_ID and
		/// OBJECT_ID.
		/// </summary>
		private ICollection[] GetAttributesValues(string user, mxffffString[] oids, string[] attributesNamesList, bool addBasicAttributes)
		{
			if (oids != null)
			{
				ISmSession session = GetSmSessionForUser(user);

				Hashtable requestedObjectsHashtable = CreateClassNameObjectIdsTable(user, oids);

				int queryIndex = 0;
				NodesQueryDefinition[] queriesArray = new NodesQueryDefinition[requestedObjectsHashtable.Count];
				ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
				foreach (string className in requestedObjectsHashtable.Keys)
				{
					NodesQueryDefinition currentQuery = new NodesQueryDefinition();
					string[] currentClassNames = null;
					// With no attribute list, the class's name attributes are selected.
					if (attributesNamesList == null)
					{
						currentClassNames = m_matrixTranslationServices.GetNameAttributeNames(className);

					}
					else
					{
						currentClassNames = (string[])attributesNamesList.Clone();
					}
					if (currentClassNames != null)
					{
						// A name that is not an object class is looked up as a link class, and
						// attribute names are then mapped through that link.
						ISchemaClass smClass = schemaMapper.GetClassBySmName(className);
						ISchemaLink smLink = null;
						if (smClass == null)
						{
							smLink = schemaMapper.GetLinkClassBySmName(className, false);
						}
						// The mapped names are overwritten in place with their SmName. When
						// attributesNamesList is supplied, this writes into a copy of it.
						// CLASS_ID and OBJECT_ID are left untouched because they already
						// are Sm names.
						for (int i = 0; i < currentClassNames.Length; i++)
						{
							if (!(currentClassNames[i].Equals("CLASS_ID") || currentClassNames[i].Equals("OBJECT_ID")))
							{
								ISchemaAttribute currentAttr = null;
								if (smClass == null)
								{
									currentAttr = smLink.GetAttributeByMappedName(currentClassNames[i]);
								}
								else
								{
									currentAttr = smClass.GetAttributeByMappedName(currentClassNames[i]);
								}
								// A name with no mapped attribute is left as given.
								if (currentAttr != null)
								{
									currentClassNames[i] = currentAttr.SmName;
								}
							}
						}
					}
					// The basic attributes are placed first in the select list, followed by the
					// requested names. Basic names B1 and B2 with requested name N1 give the
					// select list B1, B2, N1.
					if (addBasicAttributes)
					{
						string[] basicAttributes = m_matrixTranslationServices.GetBasicAttributesNames(className);
						int arrayLength;
						if (currentClassNames != null)
						{
							arrayLength = basicAttributes.Length + currentClassNames.Length;
						}
						else
						{
							arrayLength = basicAttributes.Length;
						}
						string[] newSelectArry = new string[arrayLength];
						int j = 0;
						for (int i = 0; i < basicAttributes.Length; i++)
						{
							newSelectArry[j] = basicAttributes[i];
							j++;
						}
						if (currentClassNames != null)
						{
							for (int i = 0; i < currentClassNames.Length; i++)
							{
								newSelectArry[j] = currentClassNames[i];
								j++;
							}
						}
						currentQuery.Select = newSelectArry;
					}
					else
					{
						currentQuery.Select = currentClassNames;
					}
					currentQuery.From = className;

					List<int> idList = (List<int>)requestedObjectsHashtable[className];
					// Builds one case-insensitive OBJECT_ID match per id. These are combined with
					// OR, so a single query returns every requested object of the class.
					QueryCondition[] conditions = new QueryCondition[idList.Count];
					int k = 0;
					foreach (int id in idList)
					{
						QueryCondition cond = new QueryCondition();
						cond.Operator = OperatorType.AlmostEquals;
						cond.CaseSensitive = false;
						AttributeOperand attOp = new AttributeOperand("OBJECT_ID");
						ValueOperand valOp = new ValueOperand(id.ToString());
						cond.Operands = new IQueryOperand[] { attOp, valOp };
						conditions[k] = cond;
						k++;
					}

					currentQuery.Where = MatrixQueryDefinitionServices.CreateRootConditionFromConditions(OperatorType.OrLogic, conditions,0);
					queriesArray[queryIndex] = currentQuery;
					queryIndex++;
				}

				QueryExecuter queryExecuter = new QueryExecuter(session,
						new JalvoVanQueryDefinitionFactory(), new ActiveLogger(),
						new JalvoVanNodeTypeFactory(session.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo),
						new OrderByItemFactory(),
						new JalvoVan.Std.MatrixIntegration.Queries.NodesStorageProvider(),
						new JalvoVan.Std.MatrixIntegration.Queries.JalvoVanNodeFactoryCreator(),
						new QueryDefinitionCreatorFactory(), -1);
				return queryExecuter.Execute(queriesArray);
			}
			return new ICollection[0];
		}

		private List<string> GetAllAttributeNamesForClass(string user, Int16 classId)
		{
			ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
			ISchemaClass smClass = schemaMapper.GetClassById(user, classId);
			if (smClass == null)
			{
				throw new System.Exception();
			}
			return smClass.GetAllSmAttributeNames(true);
		}

		private string GetClassNameById(string user, Int16 classId)
		{
			string result;
			ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
			ISchemaClass smClass = schemaMapper.GetClassById(user, classId);
			if (smClass == null)
			{
				ISchemaLink smLink = schemaMapper.GetLinkClassById(user, classId, false);
				if (smLink == null)
				{
					throw new System.Exception();
				}
				result = smLink.SmName;
			}
			else
			{
				result = smClass.SmName;
			}
			return result;
		}

		/// <summary>
		/// Creates the schema only when the provider reports it uninitialized, and returns the
		/// schema XML in both cases. Calling it again after a successful first call only
		/// regenerates the XML.
		/// </summary>
		public string Init()
		{
			bool isInitialized = IsSchemaInitialized(); 
			ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
			if (!isInitialized)
			{
				schemaMapper.CreateSchema();
			}
			return schemaMapper.GenerateSchemaXML();
		}

		public bool IsSchemaInitialized()
		{
			return m_schemaMapperProvider.IsSchemaInitialized();
		
		}

		/// <summary>
		/// Callers can only tell this failure apart from others by the exception message
		/// "NotInitializedException".
		/// </summary>
		public void CheckAdapletInitialization()
		{
			if (! IsSchemaInitialized())
			{
				m_logger.Log(LogTypes.Warning, "Adaplet Not Initialized. Throwing" +
					"Not Initialized Exception to enable re-initialization", m_loggerContext);
				throw new System.Exception("NotInitializedException");
			}
		}

		/// <summary>
		/// Serves each OID from the per-user object cache when possible and fetches all misses in
		/// one batch, selecting name and basic attributes. Cached hits come first in the returned
		/// array and freshly fetched objects follow, so the output order can differ from the oids
		/// order.
		/// </summary>
		public mxffffBasics[] getBasicsList(string user, mxffffString[] oids)
		{
			List<ICollection> resultCollection = new List<ICollection>();
			List<mxffffBasics> resultObjects = new List<mxffffBasics>();
			List<mxffffString> oidsToRequest = new List<mxffffString>();
			foreach(mxffffString oid in oids)
			{
				mxffffBasics cachedObj = ObjectsCache.RetrieveObject(user, oid.@string);
				if (cachedObj != null)
				{
					resultObjects.Add(cachedObj);
				}
				else
				{
					oidsToRequest.Add(oid);
				}
			}
			resultCollection.AddRange(GetAttributesValues(user, oidsToRequest.ToArray(), null, true));
			mxffffBasics[] matrixCollection = ConvertJalvoVanToMatrixObjects(user, resultCollection.ToArray());
			if(matrixCollection.Length > 0)
			{
				// Newly fetched objects are cached for one minute under the user, so repeated
				// calls in that window skip the query.
				DateTime cacheExpiration = DateTime.Now.AddMinutes(1);
				foreach(mxffffBasics basicObj in matrixCollection)
				{
					ObjectsCache.AddObject(user, basicObj, cacheExpiration);
				}
			}
			resultObjects.AddRange(matrixCollection);
			return resultObjects.ToArray();
		}

		/// <summary>
		/// The attribute cache is keyed by OID and attribute type only. On a miss, the requested
		/// OID is batched with the OIDs of the user's last cached query result, so one request
		/// fills the cache for the whole result list.
		/// </summary>
		public string getSingleAttribute(string user, mxffffString oid, string attrType)
		{
			if (attrType.Equals("$$IMAGE"))
				return null;
			string retVal = ObjectsCache.RetrieveAttribute(oid.@string, attrType);
			if (retVal == null)
			{
				List<mxffffString> oidsList = new List<mxffffString>();
				oidsList.Add(oid);
				string[] cachedIds = ObjectsCache.RetrieveQueryObjectIdList(user);
				if (cachedIds != null)
				{
					foreach (string cachedId in cachedIds)
					{
						mxffffString stringOid = new mxffffString();
						stringOid.@string = cachedId;
						oidsList.Add(stringOid);
					}
				}
				// getSingleAttributeList returns one entry per input OID, in the same order, so
				// attrStrings[i] belongs to oidsList[i]. It returns an empty array only for a null
				// name or $$IMAGE.
				mxffffString[] attrStrings = getSingleAttributeList(user, oidsList.ToArray(), attrType);
				if (attrStrings.Length == 0)
					return null;
				DateTime cacheExpiration = DateTime.Now.AddMinutes(1);
				for (int i = 0; i < oidsList.Count; i++)
				{
					// Null or empty values are never cached. For such a value the method returns
					// null, and the next call queries again.
					if (attrStrings[i] != null && ! string.IsNullOrEmpty(attrStrings[i].@string)) 
						ObjectsCache.AddAttribute(oidsList[i].@string, attrType, attrStrings[i].@string, cacheExpiration);
				}
				retVal = ObjectsCache.RetrieveAttribute(oid.@string, attrType);
			}
			return retVal;
		}


		/// <summary>
		/// Returns an array aligned with oids. An entry stays null when its object was not returned
		/// by the query, and becomes an empty string when the object was found but had no matching
		/// attribute. $$DESCRIPTION is read from TDM_DESCRIPTION, and $$IMAGE always returns an
		/// empty array.
		/// </summary>
		public mxffffString[] getSingleAttributeList(string user, mxffffString[] oids, string attributeName)
		{
			if (attributeName == null)
			{
				return new mxffffString[0];
			}
			if (attributeName.Equals("$$DESCRIPTION"))
				attributeName = "TDM_DESCRIPTION";
			else
				if (attributeName.Equals("$$IMAGE"))
				{
					return new mxffffString[0];
				}

			// CLASS_ID and OBJECT_ID are selected together with the attribute so each returned
			// node can be matched back to its OID below.
			ICollection[] resultCollection = GetAttributesValues(user, oids, new string[] { "CLASS_ID", "OBJECT_ID", attributeName }, false);

			int objectsCount = oids.Length;
			mxffffString[] result = new mxffffString[objectsCount];

			for (int j = 0; j < objectsCount; j++)
			{
				string oid = oids[j].@string;
				Int16 classid = 0;
				int objid = 0;
				OidConverter.ConvertFromOid(oid, out classid, out objid);
				bool objectFound = false;
				string currentAttrSmName = "";
				ObjectTranslator translator = new ObjectTranslator(user);
				foreach (ICollection col in resultCollection)
				{
					foreach (INode nd in col)
					{
						// These are direct unboxing casts, so the node must hold exactly Int16 and
						// int values here; any other boxed type throws InvalidCastException.
						if ((Int16)(nd.Attributes["CLASS_ID"]) == classid && (int)(nd.Attributes["OBJECT_ID"]) == objid)
						{
							// The Sm name of the attribute is resolved once per OID, from the
							// class of the first matching node. When that node's type is not an
							// object class, the name stays empty.
							if (currentAttrSmName.Length == 0)
							{
								ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
								ISchemaClass smClass = schemaMapper.GetClassBySmName(nd.NodeType.Name);
								if (smClass != null)
								{
									if (attributeName.Equals("TDM_DESCRIPTION"))
									{
										currentAttrSmName = attributeName;
									}
									else
									{
										ISchemaAttribute attr = smClass.GetAttributeByMappedName(attributeName);
										if (attr != null)
										{
											currentAttrSmName = attr.SmName;
										}
									}
								}
							}
							
							foreach(INodeAttribute attr in nd.Attributes)
							{
								if(attr.Name.Equals(currentAttrSmName))
								{
									result[j] = new mxffffString();
									string attrVal = translator.TranslateSingleAttribute(nd, attr, currentAttrSmName);
									result[j].@string = attrVal;
								}
							}
							if (result[j] == null)
							{
								result[j] = new mxffffString();
								result[j].@string = String.Empty;
							}
							// The first matching node settles this OID, and both loops stop.
							objectFound = true;
							break;
						}
					}
					if (objectFound)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds one object by exact type, name and revision. The name and revision conditions are
		/// ANDed, and only the basic attributes are selected. An unknown type throws
		/// ApplicationException.
		/// </summary>
		public mxffffBusinessObject lookupTNR(string user, string busType, string name, string rev)
		{
			CheckAdapletInitialization();

			//Convert busType to JalvoVan class name
			string className = m_matrixTranslationServices.GetJalvoVanClassName(busType);
			if (className != null)
			{
				//Convert name to JalvoVan name
				string valNamePattern = m_matrixTranslationServices.GetJalvoVanPatternForName(name);

				QueryCondition nameCondition = MatrixQueryDefinitionServices.CreateNameCondition(m_matrixTranslationServices,
					className, OperatorType.AlmostEquals, valNamePattern, false);

				//Convert rev to JalvoVan rev
				QueryCondition revCondition = MatrixQueryDefinitionServices.CreateSimpleCondition(
					m_matrixTranslationServices.GetRevisionAttributeName(className), OperatorType.AlmostEquals,
					m_matrixTranslationServices.GetJalvoVanPatternForRevision(rev), false);

				//TNR and condition
				QueryCondition tnrCondition = MatrixQueryDefinitionServices.CreateLogicQueryCondition(OperatorType.AndLogic, nameCondition, revCondition);
				// Create the nodes query definition
				NodesQueryDefinition nodesDefinition = new NodesQueryDefinition();

				// Add the names of the attributes to be selected from the database
				nodesDefinition.Select = m_matrixTranslationServices.GetBasicAttributesNames(className);

				// Set the class name to query from
				nodesDefinition.From = className;

				// Set the concerned conditions
				nodesDefinition.Where = tnrCondition;
				ISmSession session = GetSmSessionForUser(user);
				QueryExecuter queryExecuter = new QueryExecuter(session,
					new JalvoVanQueryDefinitionFactory(), new LoggerWrapper(),
					new JalvoVanNodeTypeFactory(session.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo),
					new OrderByItemFactory(),
					new JalvoVan.Std.MatrixIntegration.Queries.NodesStorageProvider(),
					new JalvoVan.Std.MatrixIntegration.Queries.JalvoVanNodeFactoryCreator(),
					new QueryDefinitionCreatorFactory(), -1);

				ICollection[] result = queryExecuter.Execute(new NodesQueryDefinition[] { nodesDefinition });
				// This checks the number of collections the executor returned, not the number of
				// nodes in them. More than one collection is logged and then raised as
				// ApplicationException.
				if (result.Length > 1)
				{
					m_logger.Log(LogTypes.Error, "Match of more than one object found for Type (\"{0}\") + Name (\"{1}\") + Revision (\"{2}\") combination",
						m_loggerContext, busType, name, rev);
					throw new System.ApplicationException("Match of more than one object found for Type+Name+Revision combination!");
				}
				// An empty first collection means no match, which returns null rather than
				// throwing.
				if (result[0].Count == 0)
					return null;
				mxffffBusinessObject[] objects = ConvertJalvoVanToBusinessObjects(user, result);
				return objects[0];
			}
			else
			{
				throw new System.ApplicationException("Users Class name was not found.");
			}
		}

		/// <summary>
		/// Decodes the OID and selects every Sm attribute of its class for that object id.
		/// GetAllAttributeNamesForClass accepts only object classes, so a link OID throws before
		/// the query is built. Anything other than exactly one converted object returns null.
		/// </summary>
		public mxffffNVPair[] getAllAttributes(string user, string oid)
		{
			CheckAdapletInitialization();

			Int16 classId;
			int objectId;
			OidConverter.ConvertFromOid(oid, out classId, out objectId);
			List<string> attributes = GetAllAttributeNamesForClass(user, classId);
			NodesQueryDefinition nodesDefinition = new NodesQueryDefinition();
			QueryCondition objectIdCondition = MatrixQueryDefinitionServices.CreateSimpleCondition("OBJECT_ID", OperatorType.AlmostEquals, objectId.ToString(), false);
			string className = GetClassNameById(user, classId);
			nodesDefinition.Select = attributes.ToArray();
			nodesDefinition.From = className;
			nodesDefinition.Where = objectIdCondition;
			ISmSession session = GetSmSessionForUser(user);
			QueryExecuter queryExecuter = new QueryExecuter(session,
				new JalvoVanQueryDefinitionFactory(), new LoggerWrapper(),
				new JalvoVanNodeTypeFactory(session.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo),
				new OrderByItemFactory(),
				new JalvoVan.Std.MatrixIntegration.Queries.NodesStorageProvider(),
				new JalvoVan.Std.MatrixIntegration.Queries.JalvoVanNodeFactoryCreator(),
				new QueryDefinitionCreatorFactory(), -1);
			ICollection[] result = queryExecuter.Execute(new NodesQueryDefinition[] { nodesDefinition });
			mxffffBusinessObject[] objects = ConvertJalvoVanToBusinessObjects(user, result);
			if (objects.Length == 1)
			{
				return objects[0].attributes;
			}
			return null;
		}

		public mxffffBusinessObject[] query(string user, string typePattern, string namePattern, string revPattern, string ownerPattern, string where, bool expandType, int limit)
		{
			CheckAdapletInitialization();

			ICollection[] result = GetJalvoVanResultForMatrixQueries(user, typePattern, namePattern, revPattern, ownerPattern, where);

			mxffffBusinessObject[] objects = ConvertJalvoVanToBusinessObjects(user, result);
			// Caching the results also replaces the user's OID list, which later
			// getSingleAttribute calls use for batching.
			CacheQueryResults(user, objects);

			return objects;
		}

		/// <summary>
		/// Each object is cached under the user for one minute, and the list of their OIDs is
		/// stored separately with its own one-minute expiry.
		/// </summary>
		private void CacheQueryResults(string user, mxffffBusinessObject[] businessObjects)
		{
			List<string> oidList = new List<string>();
			DateTime cacheExpiration = DateTime.Now.AddMinutes(1);
			foreach (mxffffBusinessObject bo in businessObjects)
			{
				oidList.Add(bo.oid);
				ObjectsCache.AddObject(user, bo, cacheExpiration);
			}
			cacheExpiration = DateTime.Now.AddMinutes(1);
			ObjectsCache.AddQueryObjectIdList(user, oidList.ToArray(), cacheExpiration);
		}

		private string[] GetAllLinkClassesNames()
		{
			ISchemaMapper schemaMapper = m_schemaMapperProvider.GetSchemaMapperInstance();
			List<string> linkClassesList = schemaMapper.GetAllSmLinkClassNames();
			return linkClassesList.ToArray();
		}

		/// <summary>
		/// Turns a wildcard pattern into a regex: * becomes .* and ? becomes a single character.
		/// The pattern must match the whole name and other regex characters are taken literally,
		/// so "Part" does not match "SubPart".
		/// </summary>
		private static bool IsStatementInRegularExpression(string expression, string statement)
		{
			// Regex.Escape turns * into \* and ? into \?, so these replacements restore them as
			// wildcards. No RegexOptions are given, so matching is case-sensitive; for example
			// "Doc*" becomes ^Doc.*$.
			string regExp = Regex.Escape(expression).Replace("\\*",".*");
			regExp = "^" + regExp.Replace("\\?", ".") + "$";
			Regex regex = new Regex(regExp);
			if (regex.IsMatch(statement))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps each link class that at least one comma-separated pattern matches, and adds each
		/// class at most once. Spaces after commas are not trimmed, so "A, B" also tries the
		/// pattern " B". A pattern that does not match the Sm name directly is tried as a mapped
		/// link name through SchemaMapper.Instance, and that link's Sm name is then matched against
		/// the class.
		/// </summary>
		private static string[] GetLinkNamesInPatterns(string[] linkClassesList, string patterns)
		{
			List<string> matchedLinks = new List<string>();
			string[] regularExpressions = patterns.Split(',');
			foreach (string linkClass in linkClassesList)
			{
				foreach (string regularExpression in regularExpressions)
				{
					if (IsStatementInRegularExpression(regularExpression, linkClass))
					{
						matchedLinks.Add(linkClass);
						break;
					}
					else
					{
						ISchemaLink schemaLink = SchemaMapper.Instance.GetLinkClassByMappedName(regularExpression);
						if (schemaLink != null)
						{
							if (IsStatementInRegularExpression(schemaLink.SmName, linkClass))
							{
								matchedLinks.Add(schemaLink.SmName);
								break;
							}
						}
					}
				}
			}
			return matchedLinks.ToArray();
		}

		/// <summary>
		/// For every matched link class and every OID, asks the object store which classes can be
		/// linked in the requested direction, and builds one link query per possible class. For 2
		/// link classes, 3 OIDs and 2 linkable classes each, 12 queries are run in one Execute
		/// call.
		/// </summary>
		public mxffffRelationship[] getRelationships(string user, mxffffString[] oids, string relType, bool fromTo)
		{
			CheckAdapletInitialization();

			string[] allLinkClassNames = GetAllLinkClassesNames();
			string[] requestedRelations = GetLinkNamesInPatterns(allLinkClassNames,relType);

			List<LinksQueryDefinition> queriesList = new List<LinksQueryDefinition>();

			// When no link class matches relType, an empty array is returned without opening a
			// session.
			if (requestedRelations.Length > 0)
			{
                                ////////////
                                // Init data
				LinkDirectionType linkDirection = LinkDirectionType.IncomingLink;
				LinkQueryDirectionEnum jalvoVanDirection = LinkQueryDirectionEnum.LQD_LINKED_CLASSES_FROM;
				// fromTo true queries outgoing links from the given objects, and false queries
				// incoming links. The same flag later chooses which link end is translated.
				if (fromTo)
				{
					linkDirection = LinkDirectionType.OutgoingLink;
					jalvoVanDirection = LinkQueryDirectionEnum.LQD_LINKED_CLASSES_FROM;

				}
				else
				{
					jalvoVanDirection = LinkQueryDirectionEnum.LQD_LINKED_CLASSES_TO;
				}

				ISmSession session = GetSmSessionForUser(user);
				foreach (string requestedRelation in requestedRelations)
				{
					ISmClass linkClass = ((JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo)session.MetaInfo).get_SmClassByName(requestedRelation);
					// A matched name that the session's metadata does not know as a class is
					// skipped.
					if (linkClass != null)
					{
						foreach (mxffffString oidString in oids)
						{
							short classId;
							int objId;
							OidConverter.ConvertFromOid(oidString.@string, out classId, out objId);
							// A new object of the OID's class is created here only to ask which
							// classes can be linked to that class; the actual object is selected
							// by OBJECT_ID in the query below.
							ISmObject smObject = session.ObjectStore.NewObject(classId);
							ISmClasses possibleLinkedClasses = session.ObjectStore.GetPossibleLinkedClasses(smObject, linkClass.ClassId, jalvoVanDirection);
							if (possibleLinkedClasses != null)
							{
								for (int i = 0; i < possibleLinkedClasses.Count; i++)
								{
                                    LinksQueryDefinition queryDefinition = new LinksQueryDefinition();

									queryDefinition.FirstClassQueryDefinition = new BasicQueryDefinition();
									queryDefinition.SecondClassQueryDefinition = new BasicQueryDefinition();

									queryDefinition.FirstClassQueryDefinition.Select = new string[] { "CLASS_ID", "OBJECT_ID" };
									// Only the first side is restricted, to this object id; the
									// second side matches any object of the linkable class.
									queryDefinition.FirstClassQueryDefinition.Where = MatrixQueryDefinitionServices.CreateSimpleCondition("OBJECT_ID", OperatorType.AlmostEquals, objId.ToString(), false);

									queryDefinition.SecondClassQueryDefinition.Select = new string[] { "CLASS_ID", "OBJECT_ID" };

									queryDefinition.Select = new string[] { "CLASS_ID", "OBJECT_ID" };
									queryDefinition.From = requestedRelation;
									queryDefinition.LinkDirection = linkDirection;
									queryDefinition.FirstClassQueryDefinition.From = GetClassNameById(user, classId);
									queryDefinition.SecondClassQueryDefinition.From = possibleLinkedClasses[i].Name;

									queriesList.Add(queryDefinition);
								}
							}
						}
					}
				}
				QueryExecuter queryExecuter = new QueryExecuter(session,
					new JalvoVanQueryDefinitionFactory(), new LoggerWrapper(),
					new JalvoVanNodeTypeFactory(session.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmMetaInfo),
					new OrderByItemFactory(),
					new JalvoVan.Std.MatrixIntegration.Queries.NodesStorageProvider(),
					new JalvoVan.Std.MatrixIntegration.Queries.JalvoVanNodeFactoryCreator(),
					new QueryDefinitionCreatorFactory(), -1);

				ICollection[] result = queryExecuter.Execute(queriesList.ToArray());

				return ConvertJalvoVanLinksToRelationships(user, result, fromTo);
			}
			return new mxffffRelationship[0];
		}

		/// <summary>
		/// Returns either an empty array or a single entry for the object's file. The file name is
		/// cached per user and OID for one minute, and only non-empty names are stored. The
		/// timestamp is the current time rather than the file's own time.
		/// </summary>
		public mxffffFile[] GetFiles(string user, string oid)
		{
            List<mxffffFile> FilesList = new List<mxffffFile>();
			mxffffFile FilesStruct = new mxffffFile();
			IFileAdaplet FileAdapletService = new FileAdaplet();

			CheckAdapletInitialization();

			short classId;
			int objectId;
			OidConverter.ConvertFromOid(oid, out classId, out objectId);
            string FileName = ObjectsCache.RetrieveFileName(user, oid);
            if (FileName == null)
            {
				ISmSession session = GetSmSessionForUser(user);
				if (session != null)
				{
					ISmObject FilesObject = FileAdapletService.GetFileObject(session, classId, objectId);
					if (FilesObject != null)
					{
						FileName = FilesObject.get_Value("FILE_NAME") as string;
                        if (!string.IsNullOrEmpty(FileName))
						{
                            DateTime cacheExpiration = DateTime.Now.AddMinutes(1);
                            ObjectsCache.AddFileName(user, oid, FileName, cacheExpiration);
						}
                    }
				}
            }
            if (!string.IsNullOrEmpty(FileName))
			{
				FilesStruct.@file = FileName;
				FilesStruct.store = FileAdapletService.GetStoreName();
				FilesStruct.format = "generic";
				FilesStruct.timestamp = DateTimeConverter.ConvertToMatrixTimeFormat(System.DateTime.Now);
				FilesList.Add(FilesStruct);
			}
			return FilesList.ToArray();
		}

		/// <summary>
		/// Copies the object's file into a per-session folder under the system temp path and
		/// returns the full path. When there is no session or no file object, it returns an empty
		/// string.
		/// </summary>
		public string RetrieveFile(string user, string oid, string fileName)
		{
			short classId;
			int objectId;
			string temporaryName = string.Empty;

			CheckAdapletInitialization();

			OidConverter.ConvertFromOid(oid, out classId, out objectId);
			
			ISmSession session = GetSmSessionForUser(user);
			if (session != null)
			{
				IFileAdaplet FileAdapletService = new FileAdaplet();
				//Get the relevant SmObject data
				ISmObject FilesObject = FileAdapletService.GetFileObject(session, classId, objectId);
				if (FilesObject != null)
				{
					string vaultFilesPath = System.IO.Path.GetTempPath() + "VaultFiles";
					string tempUserFilesPath = Path.Combine(vaultFilesPath, session.USID);
					// The name is checked before any folder is created, so a rejected name leaves
					// nothing on disk.
					if (string.IsNullOrEmpty(fileName) || !IsPathInsideFolder(tempUserFilesPath, fileName))
					{
						throw new ArgumentException("Invalid file name.", "fileName");
					}
					if (!Directory.Exists(tempUserFilesPath))
					{
						Directory.CreateDirectory(tempUserFilesPath);
					}
					temporaryName = Path.Combine(tempUserFilesPath, fileName);
					//Execute Retrieve File
					FileAdapletService.RetrieveFile(session, FilesObject, fileName, tempUserFilesPath);
					// Only the first retrieval while no cleanup entry exists registers one. That
					// entry expires after ten minutes, and its removal callback deletes temporary
					// files under the VaultFiles folder.
					if (!ObjectsCache.isDeleteTemporaryFilesCounterSet())
					{
						DateTime cacheExpiration = DateTime.Now.AddMinutes(10);
						ObjectsCache.AddDeleteTemporaryFilesCounter(vaultFilesPath,cacheExpiration, new CacheItemRemovedCallback(TemporaryFilesDeleteCallback));
					}
				}
			}

			return temporaryName;
		}

		/// <summary>
		/// A trailing separator is added so that a sibling folder sharing the prefix is rejected.
		/// With folder ".../u1", the name "../u12/f" resolves to ".../u12/f", which does not start
		/// with ".../u1/". A rooted name replaces the folder in Path.Combine and is rejected unless
		/// it lies inside. The comparison ignores case.
		/// </summary>
		private static bool IsPathInsideFolder(string folder, string fileName)
		{
			string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(fullFolder, fileName));
			return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The cache passes the value stored with the cleanup entry, which is the VaultFiles path,
		/// and a ten-minute span is passed on to DeleteTemporaryFiles.
		/// </summary>
		public static void TemporaryFilesDeleteCallback(string key, object value, CacheItemRemovedReason removedReason)
		{
			FileAdaplet FileAdapletService = new FileAdaplet();
			FileAdapletService.DeleteTemporaryFiles((string)value, TimeSpan.FromMinutes(10)); 
		}

		/// <summary>
		/// Runs the full query and then pages it in memory. A page past the end makes
		/// GetObjectsByPage return an empty array.
		/// </summary>
		public mxffffBusinessObject[] queryGetPage(string user, string typePattern, string namePattern,
			string revPattern, string ownerPattern, string where, int pageSize, int pageNumber)
		{
			CheckAdapletInitialization();

			ICollection[] results = GetJalvoVanResultForMatrixQueries(user, typePattern, namePattern,
				revPattern, ownerPattern, where);

			JalvoVanPagedCollection[] pageResult = GetObjectsByPage(results, pageSize, pageNumber);
			mxffffBusinessObject[] objects = ConvertJalvoVanToBusinessObjects(user, pageResult);
			// Only the objects on this page are cached, so the user's OID list used by
			// getSingleAttribute covers just this page.
			CacheQueryResults(user, objects);

			return objects;
		}

		/// <summary>
		/// commit and abort do the same thing here: both check initialization and then close the
		/// session through the session manager.
		/// </summary>
		public void commit()
		{
			CheckAdapletInitialization();
			IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
			sessionManager.CloseSmSession();
		}

		public void abort()
		{
			CheckAdapletInitialization();
			IAdapletSessionManager sessionManager = m_sessionProvider.GetSessionManager();
			sessionManager.CloseSmSession();
		}

	}
}
