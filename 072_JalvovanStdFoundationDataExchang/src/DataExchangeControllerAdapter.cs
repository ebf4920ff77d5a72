/*
 * Drives the loading, evaluation and saving of a tree of package objects by fanning each step out
 * to pluggable load and save relation handlers and merging what they return. Loading collects
 * attributes from every load handler for an object's class and fills the object, turning template
 * attributes into links to their plain counterparts. Evaluation walks the object tree depth first.
 * At each object it asks the save handlers to adjust attribute values and pick a save action, and
 * it remembers objects whose references cannot be resolved yet. Saving walks the tree again,
 * children before parents, adjusts the remembered objects once more and writes each object at most
 * once through the handlers and the database package. Each handler call runs as a job on a static
 * thread pool, and the calling thread waits for every job before it merges the results.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces.Events;
using Jalvovan.Std.Foundation.DataExchangePackages.ThreadPools;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters
{
    public partial class DataExchangeControllerAdapter : IDataExchangeControllerAdapter
    {
        /// <summary>
        /// Load handlers built from the load context in the constructor, plus any added through
        /// AddLoadHandler; the handlers for a given class are picked from this list through
        /// GetHandlersForClass.
        /// </summary>
        private List<ILoadRelationHandler> loadHandlers = new List<ILoadRelationHandler>();
        /// <summary>
        /// Save handlers built from the save context in the constructor, plus any added through
        /// AddSaveHandler; every save-side method picks from this list through GetHandlersForClass.
        /// </summary>
        private List<ISaveRelationHandler> saveHandlers = new List<ISaveRelationHandler>();
        /// <summary>
        /// Passed to GetHandlersForClass together with loadHandlers each time the load handlers for
        /// a class are wanted; keyed by string.
        /// </summary>
        private Dictionary<string, List<ILoadRelationHandler>> loadClassHandlersMapping = new Dictionary<string, List<ILoadRelationHandler>>();
        /// <summary>
        /// Same role as loadClassHandlersMapping, for the save handlers; every save-side method
        /// passes it, so they all obtain handlers the same way.
        /// </summary>
        private Dictionary<string, List<ISaveRelationHandler>> saveClassHandlersMapping = new Dictionary<string, List<ISaveRelationHandler>>();
        // The objects whose references could not be resolved at evaluation, with their parents: they are adjusted again once saving has created their children.
        private Dictionary<IDataExchangeControllerObject, IDataExchangeControllerObject> unresolvedObjects = new Dictionary<IDataExchangeControllerObject, IDataExchangeControllerObject>();

        /// <summary>
        /// Guards the one-time creation of the static nonTreatedClasses list in the constructor.
        /// </summary>
        private static object staticSyncRoot = new object();

        private const string CNTX_PREFIX = "Jalvovan.Std.Foundation.DataExchangePackages.";
        /// <summary>
        /// Static, so shared by all instances: an object is evaluated again only while its
        /// EvaliationRank is below this value, and EvaluatePackageObjectTree sets it back to 1
        /// before each walk.
        /// </summary>
        private static int evaluationRank = 1;

        /// <summary>
        /// Static pools shared by all adapters; each step queues its per-handler jobs on its own
        /// pool and then waits on the EndTreatEvent of the returned thread definitions.
        /// </summary>
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool getRelatedAttributesThreadPool = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool getHandlersForClassThreadPool = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool threadPoolResolveValues = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool getAdjustedAttributesThreadPool = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool getEmptyAdjustedValuesThreadPool = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);
        private static Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool saveObjectAttributesThreadPool = new Std.Foundation.DataExchangePackages.ThreadPools.ThreadPool(1);

        /// <summary>
        /// Rank of each save action, indexed by the enum value cast to int and filled in the
        /// constructor; GetAjustedAttributes uses it to pick the strongest action when no handler
        /// claims high priority.
        /// </summary>
        private int[] SaveObjectActionsRank = new int[Enum.GetValues(typeof(SaveObjectAction)).Length];
        /// <summary>
        /// Class identifiers, as strings, consulted when a load returns no attributes; created once
        /// per process by the first constructor and locked on itself while GetRelatedAttributes
        /// reads it.
        /// </summary>
        private static System.Collections.Generic.List<string> nonTreatedClasses;

        #region Events

        /// <summary>
        /// Raised by IntEvaluatePackageObjectTree before the first adjustment of an object in a
        /// walk, with the object's controller as sender.
        /// </summary>
        private event EvaluateObjectEventHandler beforeEvaluateObjectEvent;

        /// <summary>
        /// Raised once per object per walk, after its children are evaluated and its attributes are
        /// adjusted a second time; it reuses the before event's arguments when that event was
        /// raised.
        /// </summary>
        private event EvaluateObjectEventHandler afterEvaluateObjectEvent;

        /// <summary>
        /// Raised by SaveObjectAttributes with the attribute list that is about to go out, before
        /// any handler or the database package is called.
        /// </summary>
        private event SaveObjectEventHandler beforeSaveObjectEvent;

        /// <summary>
        /// Raised after the object is marked saved, with the same arguments as the before event
        /// when there was one.
        /// </summary>
        private event SaveObjectEventHandler afterSaveObjectEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Static access to the factory that creates every attribute list and attribute built here;
        /// it reads the manager on each use.
        /// </summary>
        protected static PublicDataExchangeFactory PublicDataExchangeFactory
        {
            get
            {
                return PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            }
        }

        #endregion

        #region IDataExchangeControllerAdapter Members

        #region Properties

        /// <summary>
        /// The setters of these four properties replace the whole delegate, so assigning here drops
        /// any handlers attached before instead of adding to them.
        /// </summary>
        public EvaluateObjectEventHandler BeforeEvaluateObjectEvent
        {
            get
            {
                return beforeEvaluateObjectEvent;
            }
            set
            {
                beforeEvaluateObjectEvent = value;
            }
        }

        public EvaluateObjectEventHandler AfterEvaluateObjectEvent
        {
            get
            {
                return afterEvaluateObjectEvent;
            }
            set
            {
                afterEvaluateObjectEvent = value;
            }
        }

        public SaveObjectEventHandler BeforeSaveObjectEvent
        {
            get
            {
                return beforeSaveObjectEvent;
            }
            set
            {

                beforeSaveObjectEvent = value;
            }
        }

        public SaveObjectEventHandler AfterSaveObjectEvent
        {
            get
            {
                return afterSaveObjectEvent;
            }
            set
            {
                afterSaveObjectEvent = value;
            }
        }

        /// <summary>
        /// Signalled by the resolve pool that RetrieveAllAttibutes feeds; RetrieveAllAttibutes
        /// returns without waiting, so a caller that needs the resolved values waits on this event.
        /// </summary>
        public ManualResetEvent ThreadPoolResolveValuesFinishedEvent
        {
            get
            {
                return threadPoolResolveValues.FinishedEvent;
            }
        }

        #endregion

        /// <summary>
        /// Runs CheckError on each definition after its job has ended and before any result is
        /// read; a null array is ignored.
        /// </summary>
        public void CheckErrorsForThreadDefinitionList(ThreadDefinition[] threadDefinitions)
        {
            if (threadDefinitions != null)
            {
                foreach (ThreadDefinition threadDefinition in threadDefinitions)
                {
                    threadDefinition.CheckError();
                }
            }
        }

        /// <summary>
        /// Builds the fixed set of 18 load handler contexts, each naming a namespace, a handler
        /// class and the shared context; a null context gives an empty list and so no built-in load
        /// handlers. The order here becomes the order of loadHandlers.
        /// </summary>
        private List<TransferContext> ReadLoadContextSet(IContext handlerContext)
        {
            List<TransferContext> trccl = new List<TransferContext>();
            if (handlerContext != null)
            {
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ZENREBEXMain", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "AuthorizationHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "FlowChartHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "OperationDependenciesHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "SequenceHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ScriptHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "QueryHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ProductViewsHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ProfileCardsHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ITSHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ProjectionHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "DlbDependenciesHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "MenusHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ClassDefaultsHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "TdmOperationsHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "StateHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ConfigurationSettingsLoadHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.STRealHandlers", "STRealHandler", handlerContext));

            }
            return trccl;
        }
        /// <summary>
        /// Same as ReadLoadContextSet for the 12 save handler contexts; a null context again gives
        /// an empty list.
        /// </summary>
        private List<TransferContext> ReadSaveContextSet(IContext handlerContext)
        {
            List<TransferContext> trccl = new List<TransferContext>();
            if (handlerContext != null)
            {
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.STRealHandlers", "STRealSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.STRealHandlers", "MetaInfoSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "MenuSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ProfileCardSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ClassDefaultsSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ProductViewsSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "StateSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ConfigurationSettingsSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "SequenceSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "FileTypeSaveHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "ITSHandler", handlerContext));
                trccl.Add(new TransferContext("Jalvovan.Std.Foundation.DataExchangePackages.JalvovanGenericHandlers", "TdmOperationsHandler", handlerContext));

            }
            return trccl;
        }
        /// <summary>
        /// Creates one TransferClient per context and keeps its RelationHandler, load handlers
        /// first; the cast throws InvalidCastException if a handler does not implement the expected
        /// interface, which aborts the constructor.
        /// </summary>
        private void InitializeHandlers(IContext loadContext, IContext saveContext)
        {
            List<TransferContext> trccl = ReadLoadContextSet(loadContext);
            foreach (TransferContext trc in trccl)
            {
                TransferClient trcl = new TransferClient(trc);
                loadHandlers.Add((ILoadRelationHandler)trcl.RelationHandler);
            }
            trccl = ReadSaveContextSet(saveContext);
            foreach (TransferContext trc in trccl)
            {
                TransferClient trcl = new TransferClient(trc);
                saveHandlers.Add((ISaveRelationHandler)trcl.RelationHandler);
            }
        }

        /// <summary>
        /// Queries every load handler for the object's class in parallel and merges their answers
        /// into one list. Each handler result is an object array holding an existence flag and an
        /// attribute list. When all handlers report the object as existing, their attributes are
        /// concatenated in handler order. A handler that reports the object as missing supplies the
        /// whole answer instead, and isObjectExists comes back false. An empty result always ends
        /// in an exception.
        /// </summary>
        public IBaseAttributesList GetRelatedAttributes(IObjectIdentifier objectIdentifier, out bool isObjectExists)
        {
            // Stays true when the class has no handlers; the empty-result checks below then throw.
            isObjectExists = true;
            IBaseAttributesList loadedAttributes = null;
            IBaseAttributesList resultAttributes = null;
            // A class with no load handlers gives empty arrays, so nothing is queued and the
            // method ends in one of the exceptions below.
            List<ILoadRelationHandler> handlers = GetHandlersForClass<ILoadRelationHandler>(objectIdentifier.ClassIdentifier, loadHandlers, loadClassHandlersMapping);
            ManualResetEvent[] waitHandles = new ManualResetEvent[handlers.Count];
            ThreadDefinition[] threadDefinitions = new ThreadDefinition[handlers.Count];
            for (int handlerIndex = 0; handlerIndex < handlers.Count; handlerIndex++)
            {
                ILoadRelationHandler handler = handlers[handlerIndex];
                // All jobs are queued before any wait, so the handlers for one class can run
                // concurrently on the pool.
                threadDefinitions[handlerIndex] = getRelatedAttributesThreadPool.AddGetRelatedAttributes(new GetRelatedAttributesDelegate(handler.GetRelatedAttributes), objectIdentifier, null, false);
                waitHandles[handlerIndex] = threadDefinitions[handlerIndex].EndTreatEvent;
            }
            // Waiting on each handle in turn returns only once every job has ended, in whatever
            // order they finish.
            foreach (ManualResetEvent objHandle in waitHandles)
            {
                objHandle.WaitOne();
            }
            this.CheckErrorsForThreadDefinitionList(threadDefinitions);
            for (int handlerIndex = 0; handlerIndex < threadDefinitions.Length; handlerIndex++)
            {
                Object[] handlerResults = (Object[])threadDefinitions[handlerIndex].Result;
                // When the loop ends, this is false only if it broke on a handler that reported a
                // missing object; every earlier handler reported true.
                isObjectExists = (bool)handlerResults[0];
                loadedAttributes = (IBaseAttributesList)handlerResults[1];
                // Example with three handlers: if handler 1 reports the object missing with two
                // attributes, handler 2 must report it existing or this throws, and the attributes
                // already merged from handler 0 are dropped in favour of handler 1's two.
                if (!isObjectExists)
                {
                    // A missing object has to be described by at least one attribute.
                    if (loadedAttributes.Count == 0)
                    {
                        throw new Exception("No attributes for non existing object.");
                    }
                    for (int i = handlerIndex + 1; i < threadDefinitions.Length; i++)
                    {
                        Object[] handlerResults1 = (Object[])threadDefinitions[i].Result;
                        bool otherObjectExists = (bool)handlerResults1[0];
                        if (!otherObjectExists)
                        {
                            throw new Exception("Only one hander can return attributes for non existing object.");
                        }
                    }
                    // The missing-object list is used as it stands, and AdjustGroupId is not
                    // called on its attributes.
                    resultAttributes = loadedAttributes;
                    break;
                }
                if (loadedAttributes != null)
                {
                    foreach (IBaseAttribute baseAttribute in loadedAttributes)
                    {
                        if (resultAttributes == null)
                        {
                            // Created on the first attribute with duplicates allowed, because
                            // different handlers may return attributes with the same identifier.
                            resultAttributes = PublicDataExchangeFactory.NewBaseAttributesList();
                            resultAttributes.AllowDuplicates = true;
                        }
                        ((IBaseChangeableAttribute)baseAttribute).AdjustGroupId(handlerIndex);
                        // Before adding, AdjustGroupId receives the handler's index (2 for the
                        // third handler), so the group ids that RetrieveAllAttibutes later uses to
                        // plan one resolve per group depend on which handler returned each
                        // attribute.
                        resultAttributes.Add(baseAttribute);
                    }
                }
            }
            if (resultAttributes == null || resultAttributes.Count == 0)
            {
                string classAsString = objectIdentifier.ClassIdentifier.ToString();
                // The class is looked up outside the lock first and again inside it. Either way an
                // empty result ends in an exception and only the message differs: a class missing
                // from nonTreatedClasses throws here, and a listed class falls through to the next
                // check.
                if (nonTreatedClasses.IndexOf(classAsString) < 0)
                {
                    System.Collections.Generic.List<string> syncRoot;
                	System.Threading.Monitor.Enter(syncRoot = nonTreatedClasses);
                	try
                    {
                        if (nonTreatedClasses.IndexOf(classAsString) < 0)
                        {
                            throw new Exception("No handler for class" + classAsString);
                        }

                    }
                    finally{System.Threading.Monitor.Exit(syncRoot);}
                }
            }
            if (resultAttributes == null || resultAttributes.Count == 0)
            {
                throw new Exception("No attributes has been returned for class " + objectIdentifier.ClassIdentifier.Value.ToString());
            }
            return resultAttributes;
        }

        /// <summary>
        /// Loads the object's attributes through GetRelatedAttributes, adds them to the controller
        /// object and marks it fully retrieved. An attribute whose value is a template object is
        /// keyed as its name plus "..Template", so a name can have one plain and one template
        /// entry. Each template must point at a plain attribute of the same class, and every
        /// template attribute takes that plain attribute's value. Afterwards each template
        /// attribute that points at another name is linked to that attribute through
        /// SetTemplateAttribute.
        /// </summary>
        public void FillDataExchangeControllerObjectAttributes(IDataExchangeControllerObject controllerObject, IObjectIdentifier objectIdentifier)
        {
            // The identifier must be of the object's class, and each returned attribute is checked
            // the same way below.
            if (!controllerObject.ClassIdentifier.IsEqual(objectIdentifier.ClassIdentifier))
            {
                throw new Exception("Wrong class of object identifier.");
            }
            bool isObjectExists;
            IBaseAttributesList aList = this.GetRelatedAttributes(objectIdentifier, out isObjectExists);
            Dictionary<string, IBaseAttribute> attributesDictionary = new Dictionary<string, IBaseAttribute>();
            Dictionary<string, List<IBaseAttribute>> templateAttributesDictionary = new Dictionary<string, List<IBaseAttribute>>();
            if (aList != null && aList.Count > 0)
            {
                for (int i = 0; i < aList.Count; i++)
                {
                    IBaseAttribute battr = aList[i];
                    if (!battr.Identifier.ClassIdentifier.IsEqual(objectIdentifier.ClassIdentifier))
                    {
                        throw new Exception("Attribute is not from object class.");
                    }
                    string attrName = battr.Identifier.AttributeName;
                    // A missing object may carry neither reference nor template attributes; either
                    // case throws.
                    if (battr.Identifier.IsReference && !isObjectExists)
                    {
                        throw new Exception("Attribute of non existing object can't be reference.");
                    }
                    bool isTemplateObject = battr.Value is ITemplateObject;
                    if (isTemplateObject)
                    {
                        if (!isObjectExists)
                        {
                            throw new Exception("Attribute of non existing object can't be template.");
                        }
                        attrName = attrName + "..Template";
                    }
                    // Duplicates are counted after the suffix is added, so "A" and a template
                    // under "A..Template" can coexist, but two plain "A" attributes throw even
                    // when they come from different handlers.
                    if (attributesDictionary.ContainsKey(attrName))
                    {
                        throw new Exception("Duplicate attribute");
                    }
                    attributesDictionary[attrName] = battr;
                    if (isTemplateObject)
                    {
                        if (!battr.Identifier.IsReference)
                        {
                            throw new Exception("Template attribute must be reference");
                        }
                        ITemplateObject templateObject = (ITemplateObject)battr.Value;
                        if (!templateObject.Identifier.ClassIdentifier.IsEqual(objectIdentifier.ClassIdentifier))
                        {
                            throw new Exception("Template object is not from object class.");
                        }
                        // Templates are grouped by the name they point at, not by their own name.
                        string templateAttrName = templateObject.Identifier.AttributeName;
                        List<IBaseAttribute> arrlist;
                        if (!templateAttributesDictionary.TryGetValue(templateAttrName, out arrlist))
                        {
                            arrlist = new List<IBaseAttribute>();
                            templateAttributesDictionary[templateAttrName] = arrlist;
                        }
                        arrlist.Add(battr);
                    }
                }
                List<string> removedList = new List<string>();
                Dictionary<string, List<string>> templateReferenceDictionary = new Dictionary<string, List<string>>();
                foreach (KeyValuePair<string, List<IBaseAttribute>> kv in templateAttributesDictionary)
                {
                    // The plain attribute named by the template must have been loaded, or the
                    // lookup throws KeyNotFoundException. Its value is read once before the loop,
                    // so every template in the group gets the original plain value even if the
                    // plain entry is replaced below.
                    IBaseAttribute staticReference = attributesDictionary[kv.Key];
                    object staticvalue = staticReference.Value;
                    foreach (IBaseAttribute attributeWithTemplate in kv.Value)
                    {
                        // A template pointing at its own name replaces the plain entry. For
                        // example, plain "A" together with a template "A" that points at "A"
                        // leaves one entry "A", which holds the template attribute with the plain
                        // value, and "A..Template" is dropped below.
                        if (attributeWithTemplate.Identifier.AttributeName == staticReference.Identifier.AttributeName)
                        {
                            attributesDictionary[kv.Key] = attributeWithTemplate;
                            staticReference = attributeWithTemplate;
                            removedList.Add(attributeWithTemplate.Identifier.AttributeName + "..Template");
                        }
                        else
                        {
                            // A template pointing at another name, such as "B" pointing at "A",
                            // keeps its "B..Template" entry and is recorded under "A" so it can be
                            // linked once every attribute is in the object.
                            List<string> templateList;
                            if (!templateReferenceDictionary.TryGetValue(kv.Key, out templateList))
                            {
                                templateList = new List<string>();
                                templateReferenceDictionary[kv.Key] = templateList;
                            }
                            templateList.Add(attributeWithTemplate.Identifier.AttributeName);
                        }
                        ((IBaseChangeableAttribute)attributeWithTemplate).SetValue(staticvalue);
                    }
                }

                // The self-pointing templates now sit under their plain key, so their suffixed
                // keys are removed before anything is added to the object.
                foreach (string s in removedList)
                {
                    attributesDictionary.Remove(s);
                }

                // Attributes go into the object in dictionary enumeration order, not in handler
                // order.
                foreach (KeyValuePair<string, IBaseAttribute> kv in attributesDictionary)
                {
                    controllerObject.AddAttribute(kv.Value);
                }
                // Linking runs only after every attribute is in the object, because both ends are
                // looked up there by name; a missing one throws.
                foreach (KeyValuePair<string, List<string>> kv in templateReferenceDictionary)
                {
                    IDataExchangeControllerAttribute sdecAttr = controllerObject[kv.Key];
                    if (sdecAttr == null)
                    {
                        throw new Exception("Attribute was not found in object.");
                    }
                    foreach (string s in kv.Value)
                    {
                        IDataExchangeControllerAttribute sdecAttrT = controllerObject[s];
                        if (sdecAttrT == null)
                        {
                            throw new Exception("Attribute was not found in object.");
                        }
                        sdecAttrT.SetTemplateAttribute(sdecAttr);
                    }
                }
            }
            // Existence comes from the merged handler answer; GetRelatedAttributes throws before
            // an empty list can reach this point.
            controllerObject.IsObjectExists = isObjectExists;
            controllerObject.SetFullyRetrieved();
        }

        /// <summary>
        /// Queues one background resolve for each group id found among attributes that are
        /// unresolved and not an empty group, then returns without waiting. Example: unresolved
        /// attributes with group ids 0, 0 and 1 give two jobs, one for the first attribute of group
        /// 0 and one for the attribute of group 1; the second attribute of group 0 gets no job of
        /// its own.
        /// </summary>
        public void RetrieveAllAttibutes(IDataExchangeControllerObject controllerObject)
        {
            // ArrayList compares the boxed group ids by value, so IndexOf finds ids that are
            // already planned.
            ArrayList alreadyPlannedGroupIds = new ArrayList();
            for (int i = 0; i < controllerObject.AttributesCount; i++)
            {
                IDataExchangeControllerAttribute attribute = controllerObject[i];
                if (!attribute.Value.IsResolved && !attribute.IsEmptyGroup && alreadyPlannedGroupIds.IndexOf(attribute.GroupId) < 0)
                {
                    threadPoolResolveValues.AddResolveValue(attribute.Value, null, true, false);
                    alreadyPlannedGroupIds.Add(attribute.GroupId);
                }
            }
        }

        /// <summary>
        /// Waits until any of the given events is set, removes that event from the dictionary and
        /// returns its thread definition; an empty dictionary returns null at once. Each call
        /// shrinks the dictionary by one. WaitHandle.WaitAny reports the lowest index when several
        /// events are set, and it accepts at most 64 handles.
        /// </summary>
        private ThreadDefinition ExtractNextExecutedDefinition(Dictionary<ManualResetEvent, ThreadDefinition> waitHandles)
        {
            ThreadDefinition result = null;
            if (waitHandles.Count > 0)
            {
                ManualResetEvent[] waitHandleArray = new ManualResetEvent[waitHandles.Count];
                ThreadDefinition[] threadDefinitionArray = new ThreadDefinition[waitHandles.Count];
                int i = 0;

                // Both arrays are filled in the same pass, so the index that WaitAny returns
                // selects the matching definition.
                foreach (KeyValuePair<ManualResetEvent, ThreadDefinition> kv in waitHandles)
                {
                    waitHandleArray[i] = kv.Key;
                    threadDefinitionArray[i] = kv.Value;
                    i++;

                }
                int waitHandlePos = WaitHandle.WaitAny(waitHandleArray);

                waitHandles.Remove(waitHandleArray[waitHandlePos]);

                result = threadDefinitionArray[waitHandlePos];

            }
            return result;
        }

        /// <summary>
        /// Appends to the list that GetHandlersForClass searches; unlike the built-in handlers,
        /// this one is not created from a context.
        /// </summary>
        public void AddLoadHandler(ILoadRelationHandler handler)
        {
            loadHandlers.Add(handler);
        }

        public void AddSaveHandler(ISaveRelationHandler handler)
        {
            saveHandlers.Add(handler);
        }

        /// <summary>
        /// Asks every save handler for the class to adjust the attributes, concatenates everything
        /// they return and decides one save action. A list marked high priority whose action is not
        /// NoSave decides the action outright, and two such lists must agree. Otherwise a Destroy
        /// from any handler wins at once, and among the other actions the highest rank wins; two
        /// different actions of equal rank throw. When the result is Destroy, the merged list is
        /// replaced by GetEmptyAdjustedValues.
        /// </summary>
        public IAdjustedAttributesList GetAjustedAttributes(IAdjustAttributesList attributes, out SaveObjectAction saveObjectAction)
        {
            IAdjustedAttributesList resultValues = PublicDataExchangeFactory.NewAdjustedAttributesList();
            List<ISaveRelationHandler> handlers = GetHandlersForClass<ISaveRelationHandler>(attributes.ClassIdentifier, saveHandlers, saveClassHandlersMapping);

            IAdjustedAttributesList nextAttributeList;
            SaveObjectAction[] saveObjectActions = new SaveObjectAction[handlers.Count];
            bool foundHighPriorityAction = false;
            SaveObjectAction highPriorityAction = SaveObjectAction.NoSave;
            ManualResetEvent[] waitHandles = new ManualResetEvent[handlers.Count];
            ThreadDefinition[] threadDefinitions = new ThreadDefinition[handlers.Count];
            for (int handlerIndex = 0; handlerIndex < handlers.Count; handlerIndex++)
            {
                ISaveRelationHandler handler = handlers[handlerIndex];
                // All jobs are queued before any wait, so the handlers can run concurrently on the
                // pool.
                threadDefinitions[handlerIndex] = getAdjustedAttributesThreadPool.AddGetAdjustedAttributes(new GetAdjustedAttributesDelegate(handler.GetAjustedAttributes), attributes, null, false);
                waitHandles[handlerIndex] = threadDefinitions[handlerIndex].EndTreatEvent;
            }
            foreach (ManualResetEvent objHandle in waitHandles)
            {
                objHandle.WaitOne();
            }
            this.CheckErrorsForThreadDefinitionList(threadDefinitions);
            for (int handlerIndex = 0; handlerIndex < threadDefinitions.Length; handlerIndex++)
            {
                // A handler may return null, which adds no attributes and records no action for
                // that handler.
                object nextAttributeListAsObject = (IAdjustedAttributesList)threadDefinitions[handlerIndex].Result;
                if (nextAttributeListAsObject != null)
                {
                    nextAttributeList = (IAdjustedAttributesList)nextAttributeListAsObject;
                    bool highPriorityActionInList = nextAttributeList.HighPriority && nextAttributeList.SaveObjectAction != SaveObjectAction.NoSave;
                    if (highPriorityActionInList)
                    {
                        // A second high-priority list may repeat the action already found, but
                        // naming a different one throws.
                        if (foundHighPriorityAction && highPriorityAction != nextAttributeList.SaveObjectAction)
                        {
                            throw new Exception("Duplicate high priority adjust attributes.");
                        }
                    }
                    // Once a high-priority action is found, later lists no longer record their
                    // actions, though their attributes are still added.
                    if (!foundHighPriorityAction)
                    {
                        if (highPriorityActionInList)
                        {
                            highPriorityAction = nextAttributeList.SaveObjectAction;
                            foundHighPriorityAction = true;
                        }
                        else
                        {
                            saveObjectActions[handlerIndex] = nextAttributeList.SaveObjectAction;
                        }
                    }
                    foreach (IAdjustedAttribute adjustedAttribute in nextAttributeList)
                    {
                        resultValues.Add(adjustedAttribute);
                    }
                }
            }
            if (foundHighPriorityAction)
            {
                saveObjectAction = highPriorityAction;
            }
            else
            {
                saveObjectAction = SaveObjectAction.NoSave;
                // Worked ranks: NoSave 0; Modified, Reference and Created 1; LeaveAsIs 2; Destroy
                // 3. Actions Modified then LeaveAsIs give LeaveAsIs (1 beats 0, then 2 beats 1).
                // Modified then Created throw, because both have rank 1 but differ. NoSave then
                // Modified give Modified.
                foreach (SaveObjectAction sobjact in saveObjectActions)
                {
                    if (sobjact == SaveObjectAction.Destroy)
                    {
                        saveObjectAction = SaveObjectAction.Destroy;
                        break;
                    }
                    else if (SaveObjectActionsRank[(int)sobjact] == SaveObjectActionsRank[(int)saveObjectAction] && sobjact != saveObjectAction)
                    {
                        throw new Exception("Inconsist action in handlers.");
                    }
                    else if (SaveObjectActionsRank[(int)sobjact] > SaveObjectActionsRank[(int)saveObjectAction])
                    {
                        saveObjectAction = sobjact;
                    }
                }
            }
            resultValues.SaveObjectAction = saveObjectAction;
            // A destroyed object gets the handlers' empty values instead of the merged list; the
            // out parameter still reports Destroy.
            if (saveObjectAction == SaveObjectAction.Destroy)
            {
                resultValues = this.GetEmptyAdjustedValues(attributes);
            }
            return resultValues;
        }

        /// <summary>
        /// Runs GetEmptyAdjustedValues on every save handler for the class in parallel and
        /// concatenates the returned lists in handler order, skipping nulls; unlike
        /// GetAjustedAttributes, it decides no action.
        /// </summary>
        public IAdjustedAttributesList GetEmptyAdjustedValues(IAdjustAttributesList attributes)
        {
            IAdjustedAttributesList resultValues = PublicDataExchangeFactory.NewAdjustedAttributesList();
            List<ISaveRelationHandler> handlers = GetHandlersForClass<ISaveRelationHandler>(attributes.ClassIdentifier, saveHandlers, saveClassHandlersMapping);
            ManualResetEvent[] waitHandles = new ManualResetEvent[handlers.Count];
            ThreadDefinition[] threadDefinitions = new ThreadDefinition[handlers.Count];
            for (int handlerIndex = 0; handlerIndex < handlers.Count; handlerIndex++)
            {
                ISaveRelationHandler handler = handlers[handlerIndex];
                threadDefinitions[handlerIndex] = getEmptyAdjustedValuesThreadPool.AddGetEmptyAttributes(new GetEmptyAttributesDelegate(handler.GetEmptyAdjustedValues), attributes, null, false);
                waitHandles[handlerIndex] = threadDefinitions[handlerIndex].EndTreatEvent;
            }
            foreach (ManualResetEvent objHandle in waitHandles)
            {
                objHandle.WaitOne();
            }
            this.CheckErrorsForThreadDefinitionList(threadDefinitions);
            for (int handlerIndex = 0; handlerIndex < threadDefinitions.Length; handlerIndex++)
            {
                IAdjustedAttributesList nextAttributeList = (IAdjustedAttributesList)threadDefinitions[handlerIndex].Result;
                if (nextAttributeList != null)
                {
                    foreach (IAdjustedAttribute adjustedAttribute in nextAttributeList)
                    {
                        resultValues.Add(adjustedAttribute);
                    }
                }
            }

            return resultValues;
        }

        /// <summary>
        /// Evaluates one object and, recursively, the objects its attributes refer to.
        /// ChildrenEvaliationRank counts the attributes already descended into, starting from 1,
        /// and AttributesCount + 1 marks the object as finished. A cycle back to an object in
        /// progress therefore resumes at its next attribute, and a finished object is not walked
        /// twice. The object is adjusted once before its children, whose adjustment reads its
        /// action as the parent action, and once more after them. Objects that are not saveable are
        /// skipped together with their subtrees, and the method always returns true.
        /// </summary>
        public bool IntEvaluatePackageObjectTree(IDataExchangeControllerObject packageObject, IDataExchangeControllerObject parentPackageObject)
        {
            bool result;
            if (packageObject.IsSaveable)
            {
                EvaluateObjectEventArgs evaluateObjectEventArgs = null;
                SaveObjectAction saveObjectActionBeforeEvaluate = packageObject.SaveObjectActtion;
                // The first adjustment runs for an object not yet evaluated in this walk, and on
                // every visit to a NoSave object that has a database object.
                if (packageObject.EvaliationRank < evaluationRank || (packageObject.SaveObjectActtion == SaveObjectAction.NoSave && packageObject.DBDataExchangeObject != null))
                {
                    if (BeforeEvaluateObjectEvent != null)
                    {
                        evaluateObjectEventArgs = new EvaluateObjectEventArgs(packageObject);
                        this.BeforeEvaluateObjectEvent(packageObject.DataExchangeController, evaluateObjectEventArgs);
                    }
                    this.FillAjustedAttributes(packageObject, parentPackageObject);
                    // The children are walked again from the start when the object is new to this
                    // walk or its action changed, because each child's adjustment reads this
                    // object's action as its parent action.
                    if (saveObjectActionBeforeEvaluate != packageObject.SaveObjectActtion || packageObject.EvaliationRank < evaluationRank)
                    {
                        packageObject.ChildrenEvaliationRank = 0;
                    }
                    packageObject.EvaliationRank = evaluationRank;
                }
                if (packageObject.SaveObjectActtion != SaveObjectAction.Destroy)
                {
                    // i runs from 1 to AttributesCount and the attribute read is i - 1, so the
                    // rank equals the number of attributes handled so far.
                    for (int i = 1; i <= packageObject.AttributesCount; i++)
                    {
                        // The rank is raised before the recursive call, so a cycle that leads back
                        // here does not descend into this attribute again.
                        if (packageObject.ChildrenEvaliationRank < i)
                        {
                            packageObject.ChildrenEvaliationRank = i;
                            IDataExchangeControllerAttribute dataExchangeControllerAttribute = packageObject[i - 1];
                            // Only a value that resolves to another controller attribute leads to
                            // a child, and the child is the object that owns that attribute.
                            if (dataExchangeControllerAttribute.Value.ResolvedValue is IDataExchangeControllerAttribute)
                            {
                                IDataExchangeControllerObject childDataExchangeControllerObject = ((IDataExchangeControllerAttribute)dataExchangeControllerAttribute.Value.ResolvedValue).DataExchangeControllerObject;
                                this.IntEvaluatePackageObjectTree(childDataExchangeControllerObject, packageObject);
                            }
                        }
                    }
                    // Example with three attributes: the loop leaves the rank at 3, which matches,
                    // so it becomes 4 and the second adjustment runs; a later visit sees 4,
                    // descends nowhere and does not adjust again.
                    if (packageObject.ChildrenEvaliationRank == packageObject.AttributesCount)
                    {
                        packageObject.ChildrenEvaliationRank++;
                        // A false return means some adjusted attribute could not be resolved yet.
                        // The object and its parent are kept so that IntSaveObjectTree can adjust
                        // it again once its children are saved. The dictionary is locked on every
                        // access here and there.
                        if (!this.FillAjustedAttributes(packageObject, parentPackageObject))
                            lock (unresolvedObjects) unresolvedObjects[packageObject] = parentPackageObject;
                        if (AfterEvaluateObjectEvent != null)
                        {
                            if (evaluateObjectEventArgs == null)
                            {
                                evaluateObjectEventArgs = new EvaluateObjectEventArgs(packageObject);
                            }
                            AfterEvaluateObjectEvent(packageObject.DataExchangeController, evaluateObjectEventArgs);
                        }
                    }
                }
                else
                {
                    // The children of a destroyed object are marked as done without being visited
                    // or adjusted.
                    packageObject.ChildrenEvaliationRank = packageObject.AttributesCount + 1;
                }

            }
            result = true;
            return result;
        }

        private bool UndoObjectChanges(IDataExchangeControllerObject packageObject)
        {
            return true;
        }

        /// <summary>
        /// Saves one existing object at most once. IsSaved is checked before and again under a lock
        /// on the object, so a second caller waiting on the lock finds the object saved and skips
        /// it. The list sent out holds the attributes that have an adjusted value and no template
        /// attribute, each carrying its adjusted value with group 0. An object that is already
        /// saved or does not exist gives false.
        /// </summary>
        private bool SaveObjectAttributes(IDataExchangeControllerObject packageObject, SaveObjectAction saveObjectAction)
        {
            bool result = false;
            if (!packageObject.IsSaved && packageObject.IsObjectExists)
            {
                System.Threading.Monitor.Enter(packageObject);
                try
                {
                    if (!packageObject.IsSaved)
                    {
                        IBaseAttributesList attributes = PublicDataExchangeFactory.NewBaseAttributesList();
                        for (int index = 0; index < packageObject.AttributesCount; index++)
                        {
                            IDataExchangeControllerAttribute sdecAttr = packageObject[index];
                            // Attributes linked to a template are left out, as are attributes that
                            // were never adjusted.
                            if (sdecAttr.Value.IsAdjusted && sdecAttr.TemplateAttribute == null)
                            {
                                IBaseAttribute battr = PublicDataExchangeFactory.NewBaseAttribute(sdecAttr.Identifier, sdecAttr.Value.AdjustedValue, 0);
                                attributes.Add(battr);
                            }
                        }
                        SaveObjectEventArgs saveObjectEventArgs = null;
                        if (BeforeSaveObjectEvent != null)
                        {
                            saveObjectEventArgs = new SaveObjectEventArgs(packageObject, attributes);
                            // Raised before any handler is called or anything is written to the
                            // database package.
                            BeforeSaveObjectEvent(packageObject.DataExchangeController, saveObjectEventArgs);
                        }
                        List<ISaveRelationHandler> handlers = GetHandlersForClass<ISaveRelationHandler>(packageObject.ClassIdentifier, saveHandlers, saveClassHandlersMapping);
                        // Handlers are called only when the class has some and the object's action
                        // is anything other than Destroy, LeaveAsIs or NoSave.
                        if (handlers.Count > 0 && packageObject.SaveObjectActtion != SaveObjectAction.Destroy && packageObject.SaveObjectActtion != SaveObjectAction.LeaveAsIs && packageObject.SaveObjectActtion != SaveObjectAction.NoSave)
                        {
                            ManualResetEvent[] waitHandles = new ManualResetEvent[handlers.Count];
                            ThreadDefinition[] threadDefinitions = new ThreadDefinition[handlers.Count];
                            for (int handlerIndex = 0; handlerIndex < handlers.Count; handlerIndex++)
                            {
                                ISaveRelationHandler handler = handlers[handlerIndex];
                                // Each handler receives the action passed in, which
                                // IntSaveObjectTree takes from the object itself.
                                threadDefinitions[handlerIndex] = saveObjectAttributesThreadPool.AddSaveObjectAttributes(new SaveObjectAttributesDelegate(handler.SaveObjectAttributes), attributes, saveObjectAction, null, false);
                                waitHandles[handlerIndex] = threadDefinitions[handlerIndex].EndTreatEvent;
                            }
                            foreach (ManualResetEvent objHandle in waitHandles)
                            {
                                objHandle.WaitOne();
                            }
                            this.CheckErrorsForThreadDefinitionList(threadDefinitions);
                            for (int handlerIndex = 0; handlerIndex < threadDefinitions.Length; handlerIndex++)
                            {
                                result = result && (bool)threadDefinitions[handlerIndex].Result;
                            }
                        }
                        // The database package is written only when it is present and the action
                        // is neither NoSave nor Destroy, using the object's identifier, its
                        // controller's identifier and its current action.
                        if (packageObject.SaveObjectActtion != SaveObjectAction.NoSave &&
                            packageObject.DataExchangeController.DBDataExchangePackage != null
                            && packageObject.SaveObjectActtion != SaveObjectAction.Destroy)
                        {
                            packageObject.DataExchangeController.DBDataExchangePackage.SetObjectAttributes(packageObject.ObjectIdentifier,
                                packageObject.DataExchangeController.Identifier, attributes, packageObject.SaveObjectActtion);
                        }
                        // The object is marked saved whether or not any handler ran, so LeaveAsIs
                        // and NoSave objects also count as saved.
                        packageObject.IsSaved = true;
                        result = true;
                        if (AfterSaveObjectEvent != null)
                        {
                            if (saveObjectEventArgs == null)
                            {
                                saveObjectEventArgs = new SaveObjectEventArgs(packageObject, attributes);
                            }
                            AfterSaveObjectEvent(packageObject.DataExchangeController, saveObjectEventArgs);
                        }
                    }

                }
                finally
                {
                    System.Threading.Monitor.Exit(packageObject);
                }
            }
            return result;
        }

        public bool IntSaveObjectTree(IDataExchangeControllerObject packageObject, List<IDataExchangeControllerObject> savedObjectsList)
        {
            bool result = true;
            // An object saved by an earlier call still counts as success. The list holds the
            // objects on the way, which ends cycles, and keeps those this call saved.
            if (packageObject.IsSaveable && !packageObject.IsSaved && !savedObjectsList.Contains(packageObject))
            {
                savedObjectsList.Add(packageObject);
                // The referenced children are saved first, so that the object's references
                // resolve to them.
                for (int i = 0; i < packageObject.AttributesCount; i++)
                {
                    IDataExchangeControllerAttribute dataExchangeControllerAttribute = packageObject[i];
                    if (dataExchangeControllerAttribute.Value.ResolvedValue is IDataExchangeControllerAttribute)
                    {
                        IDataExchangeControllerObject childDataExchangeControllerObject = ((IDataExchangeControllerAttribute)dataExchangeControllerAttribute.Value.ResolvedValue).DataExchangeControllerObject;
                        result = IntSaveObjectTree(childDataExchangeControllerObject, savedObjectsList);
                    }
                }
                IDataExchangeControllerObject parentPackageObject;
                bool unresolved;
                // The entry is removed under the lock, so only one save pass adjusts the object
                // again; by this point its children have been saved.
                lock (unresolvedObjects) unresolved = unresolvedObjects.TryGetValue(packageObject, out parentPackageObject) && unresolvedObjects.Remove(packageObject);
                if (unresolved)
                    this.FillAjustedAttributes(packageObject, parentPackageObject);
                // When this call did not save the object, the object leaves the list. The result
                // stays true if the object was saved in the meantime and is false for an object
                // that does not exist.
                if (!SaveObjectAttributes(packageObject, packageObject.SaveObjectActtion))
                {
                    savedObjectsList.Remove(packageObject);
                    result = packageObject.IsSaved;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the whole tree from the given root with a fresh list, so each call starts with no
        /// objects on the way. On failure UndoObjectChanges is called for every object left in the
        /// list, and it is called for the root in every case.
        /// </summary>
        public bool SaveObjectTree(IDataExchangeControllerObject packageObject)
        {
            bool result = true;
            List<IDataExchangeControllerObject> savedObjectsList = new List<IDataExchangeControllerObject>();
            result = IntSaveObjectTree(packageObject, savedObjectsList);
            if (!result)
            {
                foreach (IDataExchangeControllerObject savedPackageObject in savedObjectsList)
                {
                    this.UndoObjectChanges(savedPackageObject);
                }
            }
            this.UndoObjectChanges(packageObject);
            return result;
        }

        /// <summary>
        /// Resets the static rank to 1 and walks from the root with no parent, so the root's parent
        /// action depends only on whether it has a database object.
        /// </summary>
        public void EvaluatePackageObjectTree(IDataExchangeControllerObject packageObject)
        {

            evaluationRank = 1;
            this.IntEvaluatePackageObjectTree(packageObject, null);
        }

        /// <summary>
        /// Copies the database object's values into the adjust attributes of the same name, and
        /// records that the database object exists and what its save action is. Database attributes
        /// with no matching name are ignored, and nothing is set when there is no database object.
        /// </summary>
        private void FillDbValues(IDataExchangeControllerObject packageObject, IAdjustAttributesList attributes)
        {

            IDBDataExchangeObject dbPackageObject = packageObject.DBDataExchangeObject;
            
            if (dbPackageObject != null)
            {
                attributes.IsDbPackageObjectExists = true;
                attributes.DBSaveObjectAction = dbPackageObject.SaveObjectAction;
                for (int i = 0; i < dbPackageObject.AttributesCount; i++)
                {
                    string attrName = dbPackageObject.GetAttributeNameByIndex(i);
                    if (attributes.IsAttributeExists(attrName))
                    {
                        IAdjustAttribute attribute = attributes[attrName];
                        attribute.DbValue = dbPackageObject.GetValueByIndex(i);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds an adjust list from the object's current attributes, lets the save handlers
        /// adjust it and writes the results back as the attributes' adjusted values. Returns false
        /// when any returned attribute reports CantResolveNow and true otherwise, including when
        /// the class has no save handlers. Every attribute value must already be resolved, or this
        /// throws.
        /// </summary>
        public bool FillAjustedAttributes(IDataExchangeControllerObject packageObject, IDataExchangeControllerObject parentPackageObject)
        {
            bool staticReferencesResolved = false;
            IAdjustAttributesList attributeList = PublicDataExchangeFactory.NewAdjustAttributesList();
            for (int i = 0; i < packageObject.AttributesCount; i++)
            {
                IDataExchangeControllerAttribute attribute = packageObject[i];
                if (!attribute.Value.IsResolved)
                {
                    throw new Exception("Value in package is not resolved!");
                }
                IBaseAttribute battr = PublicDataExchangeFactory.NewBaseAttribute(attribute.Identifier, attribute.Value.Value, attribute.GroupId);
                IAdjustAttribute ajustAttribute = PublicDataExchangeFactory.NewAjustAttribute(battr);
                if (attribute.Value.IsAdjusted)
                {
                    ajustAttribute.AdjustValue = attribute.Value.AdjustedValue;
                }
                // The adjust attribute carries the current adjusted value, when there is one, and
                // the referenced-object action, so the handlers can build on an earlier pass.
                ajustAttribute.ReferecedObjectAction = attribute.Value.ReferecedObjectAction;
                attributeList.Add(ajustAttribute);
            }
            this.FillDbValues(packageObject, attributeList);
            bool packageObjectHaveSaveHendlers = this.GetHandlersForClass<ISaveRelationHandler>(packageObject.ClassIdentifier, saveHandlers, saveClassHandlersMapping).Count > 0;
            // Parent action: the root gets NoSave when it has a database object and Created
            // otherwise, and any other object gets its parent's current action.
            if (parentPackageObject == null)
            {
                if (packageObject.DBDataExchangeObject != null)
                {
                    attributeList.ParentPackageObjectAction = SaveObjectAction.NoSave;
                }
                else
                {
                    attributeList.ParentPackageObjectAction = SaveObjectAction.Created;
                }
            }
            else
            {
                attributeList.ParentPackageObjectAction = parentPackageObject.SaveObjectActtion;
            }
            // Without save handlers the object inherits the parent action, and further down only
            // its non-reference attributes take their plain value as adjusted value; references
            // keep whatever adjusted value they had.
            if (!packageObjectHaveSaveHendlers)
            {
                packageObject.SaveObjectActtion = attributeList.ParentPackageObjectAction;
            }
            if (packageObjectHaveSaveHendlers)
            {
                SaveObjectAction bestAdjustSaveObjectAction = SaveObjectAction.NoSave;
                // The handlers see the object's action from before this adjustment, and the
                // combined action then replaces it.
                attributeList.SaveObjectAction = packageObject.SaveObjectActtion;
                attributeList.IsObjectExists = packageObject.IsObjectExists;
                IAdjustedAttributesList adjustedAttributes = this.GetAjustedAttributes(attributeList, out bestAdjustSaveObjectAction);
                packageObject.SaveObjectActtion = bestAdjustSaveObjectAction;
                // Except under Destroy, each name may appear once as high priority and once as
                // not; under Destroy the name alone is the key, so any repeated name throws.
                bool dedupAdjusted = (packageObject.SaveObjectActtion != SaveObjectAction.Destroy);
                Dictionary<string, IAdjustedAttribute> adjustAttributeDictionary = new Dictionary<string, IAdjustedAttribute>();
                foreach (IAdjustedAttribute adjustedAttribute in adjustedAttributes)
                {
                    if (!adjustedAttribute.Identifier.ClassIdentifier.IsEqual(packageObject.ClassIdentifier))
                    {
                        throw new Exception("Wrong Adjust attribute class.");
                    }
                    string key;
                    if (dedupAdjusted)
                    {
                        // Keys use bool.ToString, for example "X..True" and "X..False"; the low
                        // key built below with false.ToString matches the latter.
                        key = adjustedAttribute.Identifier.AttributeName + ".." + adjustedAttribute.HighPriority.ToString();
                    }
                    else
                    {
                        key = adjustedAttribute.Identifier.AttributeName;
                    }
                    if (!adjustAttributeDictionary.ContainsKey(key))
                        adjustAttributeDictionary[key] = adjustedAttribute;
                    else
                    {
                        throw new Exception("Duplicate adjust attribte.");
                    }
                }
                if (dedupAdjusted)
                {
                    // Where a name has both entries, the high-priority one wins: "X..False" is
                    // dropped, so X takes the high-priority value.
                    List<string> removedKeys = new List<string>();
                    foreach (KeyValuePair<string, IAdjustedAttribute> kv in adjustAttributeDictionary)
                    {
                        IAdjustedAttribute adjustAttributeHigh = kv.Value;
                        if (adjustAttributeHigh.HighPriority)
                        {
                            string keyLow = adjustAttributeHigh.Identifier.AttributeName + ".." + false.ToString();
                            if (adjustAttributeDictionary.ContainsKey(keyLow))
                            {
                                removedKeys.Add(keyLow);
                            }
                        }
                    }
                    foreach (string s in removedKeys)
                    {
                        adjustAttributeDictionary.Remove(s);
                    }
                    // The list is rebuilt from the dictionary, so from here on its order follows
                    // the dictionary and not the handlers.
                    adjustedAttributes = PublicDataExchangeFactory.NewAdjustedAttributesList();
                    foreach (KeyValuePair<string, IAdjustedAttribute> kv in adjustAttributeDictionary)
                    {
                        adjustedAttributes.Add(kv.Value);
                    }
                }
                foreach (IAdjustedAttribute adjustedAttribute in adjustedAttributes)
                {
                    // A single attribute flagged CantResolveNow is enough to make the method
                    // return false.
                    staticReferencesResolved = adjustedAttribute.CantResolveNow ? true : staticReferencesResolved;
                    // Each adjusted attribute must name an attribute of this object with the same
                    // class, or this throws.
                    IDataExchangeControllerAttribute decAttr = packageObject[adjustedAttribute.Identifier.AttributeName];
                    if (decAttr == null || !decAttr.Identifier.ClassIdentifier.IsEqual(adjustedAttribute.Identifier.ClassIdentifier))
                    {
                        throw new Exception("Attribute can't be find in object.");
                    }
                    decAttr.Value.AdjustedValue = adjustedAttribute.Value;
                }
            }
            else
            {
                for (int i = 0; i < packageObject.AttributesCount; i++)
                {
                    IDataExchangeControllerAttribute attribute = packageObject[i];
                    if (!attribute.Identifier.IsReference)
                    {
                        attribute.Value.AdjustedValue = attribute.Value.Value;
                    }
                }
            }
            return !staticReferencesResolved;
        }

        #endregion

        #region Init

        /// <summary>
        /// Creates the shared nonTreatedClasses list once per process under staticSyncRoot,
        /// checking before and after taking the lock, and on that first creation deletes a fixed
        /// file if it exists. Then it builds the handlers from the two contexts and fills the
        /// action ranks; a null context leaves that side with no built-in handlers.
        /// </summary>
        public DataExchangeControllerAdapter(IContext loadContext, IContext saveContext)
        {
            if (nonTreatedClasses == null)
            {
                System.Threading.Monitor.Enter(staticSyncRoot);
                try
                {
                    if (nonTreatedClasses == null)
                    {
                        nonTreatedClasses = new List<string>();
                        if (System.IO.File.Exists("C:\\NotThreatedClasses.txt"))
                        {
                            System.IO.File.Delete("C:\\NotThreatedClasses.txt");
                        }
                    }
                }
                finally{System.Threading.Monitor.Exit(staticSyncRoot);}
            }
            InitializeHandlers(loadContext, saveContext);
            // Ranks: NoSave 0; Modified, Reference and Created 1; LeaveAsIs 2; Destroy 3.
            // GetAjustedAttributes treats two different actions of equal rank as a conflict.
            SaveObjectActionsRank[(int)SaveObjectAction.NoSave] = 0;
            SaveObjectActionsRank[(int)SaveObjectAction.LeaveAsIs] = 2;
            SaveObjectActionsRank[(int)SaveObjectAction.Modified] = 1;
            SaveObjectActionsRank[(int)SaveObjectAction.Reference] = 1;
            SaveObjectActionsRank[(int)SaveObjectAction.Created] = 1;
            SaveObjectActionsRank[(int)SaveObjectAction.Destroy] = 3;
        }

        #endregion
    }
}
