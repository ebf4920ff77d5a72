/*
 * Tests drive a BomEditorLogic over the object store of a new session. The constructor defines
 * Part and Document classes with a NAME attribute and a Part-to-Part hierarchical link class,
 * stores a root "Car" part, and initializes the editor on it. Helpers create stored links from Car
 * to new child parts and check whether a link object is still in the store. The tests then run the
 * delete, copy and paste, attribute edit, replace and add-from-catalog paths. They use small
 * fakes: Answers replays scripted confirmation results and counts questions and errors, Display
 * shows each node's own display value, and LockedLinksStorage makes link updates and chosen
 * removals fail.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.Editor;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part117
{
    /// <summary>The BOM editor (117's BomEditorLogic, 120's actions) on a product of the PLM stand-in, through 181's storage.</summary>
    public class BomEditorTests
    {
        // The user's answers to the editor's confirmation boxes, one a question.
        class Answers : IBomMessageDisplayer
        {
            /// <summary>
            /// Answers are dequeued in order, one for each Confirm call. Asking with nothing queued
            /// makes Dequeue throw InvalidOperationException, so a test must enqueue at least as
            /// many answers as the editor will ask.
            /// </summary>
            public readonly Queue<ConfirmationResult> Queue = new Queue<ConfirmationResult>();
            /// <summary>
            /// Asked counts Confirm calls and Errors counts errors raised by message id. Errors
            /// passed as plain strings are not counted.
            /// </summary>
            public int Asked, Errors;
            public void DisplayError(BomMessage messageId, params object[] arguments) { Errors++; }
            public void DisplayError(string message) { }
            /// <summary>
            /// Asked is incremented before dequeuing, so it also counts a question that then fails
            /// on an empty queue.
            /// </summary>
            public ConfirmationResult Confirm(BomMessage confirmationMessage, ConfirmationMessageButton[] buttons, params object[] arguments) { Asked++; return Queue.Dequeue(); }
        }

        // The BOM view's display of a node in the message: its display value.
        class Display : IBOMEditorDisplayAttributeDefinitionFactory, IBomEditorAttributeValueConvertor
        {
            public IMaskedDisplayAttributeDefinition GetMaskedAttribute(INodeType nodeType) { return null; }
            public IDisplayAttributeDefinitionCollection GetDisplayAttributeDefinitions(INodeType nodeType) { return null; }
            /// <summary>
            /// Every display lookup ignores the definition argument and returns the node's or
            /// link's own DisplayValue.
            /// </summary>
            public object GetAttributeDisplayValueWithRefToClassSpecialBehavior(INode node, IDisplayAttributeDefinition definition) { return node.DisplayValue; }
            public object GetAttributeDisplayValue(INode node, IDisplayAttributeDefinition definition) { return node.DisplayValue; }
            public object GetAttributeDisplayValue(IDisplayAttributeDefinition definition, ILink link, bool isReverse) { return link.DisplayValue; }
            /// <summary>
            /// Conversions in both directions return the value unchanged, so a logic value and its
            /// display value are the same object.
            /// </summary>
            public object ConvertAttributeLogicValueToDisplayValue(IAttributeDefinition definition, AttributeTypeEnum type, object value) { return value; }
            public object ConvertAttributeDisplayValueToLogicValue(IAttributeDefinition definition, object value) { return value; }
        }

        // The store refusing to save links, and to remove the one held by another user; the rest
        // goes to 181's storage.
        class LockedLinksStorage : INodesStorage
        {
            /// <summary>
            /// The wrapped storage, which receives every call this class does not refuse.
            /// </summary>
            readonly INodesStorage store;
            /// <summary>
            /// Set by a test to make removing this one link fail; removals of other links are
            /// passed through.
            /// </summary>
            public ILink Held;
            public LockedLinksStorage(INodesStorage store) { this.store = store; }
            public ICollection RetrieveNodes(IQueryDefinition queryDefinition) { return store.RetrieveNodes(queryDefinition); }
            public ICollection RetrieveLinksForNode(INode node, IQueryDefinition queryDefinition) { return store.RetrieveLinksForNode(node, queryDefinition); }
            public void RetrieveNodeAttributes(INode node, string[] attributeNames) { store.RetrieveNodeAttributes(node, attributeNames); }
            public bool IsLinkAllowed(INode parentNode, INode childNode, IBaseLinkNodeType linkNodeType) { return store.IsLinkAllowed(parentNode, childNode, linkNodeType); }
            public ILink AddLink(ILink link) { return store.AddLink(link); }
            /// <summary>
            /// Every link update fails with a COMException, whatever the link, so any attribute
            /// edit on a link reaches the editor as a store failure.
            /// </summary>
            public void UpdateLink(ILink link) { throw new COMException("The link is locked by another user"); }
            /// <summary>
            /// The check runs before forwarding. The held link therefore stays stored, while links
            /// removed earlier in the same operation stay removed.
            /// </summary>
            public void RemoveLink(ILink link) { if (link.Equals(Held)) throw new COMException("The link is locked by another user"); store.RemoveLink(link); }
            public void UpdateNode(INode node) { store.UpdateNode(node); }
        }

        /// <summary>
        /// Created with the test instance; the constructor defines the schema on its metadata
        /// before any factory is built.
        /// </summary>
        readonly SmSessionClass session = new SmSessionClass();
        readonly JalvoVanNodeTypeFactory types;
        readonly JalvoVanNodeFactory nodes;
        readonly BomEditorLogic editor;
        readonly JalvoVanLinkNodeType uses;
        readonly ISmObject car;

        public BomEditorTests()
        {
            // Class 12 is named "Part" and class 14 "Document". Each gets a 40-character string
            // NAME as its primary attribute, so New can create and name objects of either class.
            foreach (short id in new short[] { 12, 14 })
            {
                SmClassClass c = session.MetaInfoObject.DefineClass(id, id == 12 ? "Part" : "Document", "T" + id, ClassTypeEnum.ClassType_SuperClass);
                c.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
                c.PrimaryAttributeNames.Add("NAME");
            }
            // Class 13 links Part to Part. CLASS_ID1 and OBJECT_ID1 identify the parent and
            // CLASS_ID2 and OBJECT_ID2 the child, as Link fills them and the paste test reads
            // them; QUANTITY is the attribute the locked-edit test changes.
            SmClassClass link = session.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            link.FromClassId = 12; link.ToClassId = 12;
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2", "QUANTITY" })
                link.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER });
            // Built only after all three classes exist on the metadata.
            types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            nodes = new JalvoVanNodeFactory(types, session.ObjectStore);
            uses = new JalvoVanLinkNodeType(link, types);
            car = New(12, "Car");
            // No node retriever is given here; only the replace test builds an editor with one.
            editor = new BomEditorLogic(new JalvoVanNodesStorage(session.ObjectStore, nodes), nodes, null, null, null);
            // Roots the editor at the Car node; the uses link type is passed for both of
            // Initialize's link-type arguments.
            editor.Initialize(nodes.CreateNodeFromSmObject(car), uses, uses);
        }

        /// <summary>
        /// InsertEx stores the object, so its ObjectId can be referenced by links.
        /// </summary>
        ISmObject New(short classId, string name)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            o.set_Value("NAME", name);
            o.InsertEx(null);
            return o;
        }

        /// <summary>
        /// Each call creates a new child part, even for a repeated name, and a stored link to it
        /// from Car, then wraps the link as an ILink node.
        /// </summary>
        ILink Link(string child)
        {
            ISmObject link = session.ObjectStore.NewObject(13);
            link.set_Value("CLASS_ID1", car.ClassId); link.set_Value("OBJECT_ID1", car.ObjectId);
            ISmObject part = New(12, child);
            link.set_Value("CLASS_ID2", part.ClassId); link.set_Value("OBJECT_ID2", part.ObjectId);
            link.InsertEx(null);
            return (ILink)nodes.CreateNodeFromSmObject(link);
        }

        /// <summary>
        /// Reads the store by object id rather than going through the editor, so it reports what
        /// was actually removed.
        /// </summary>
        bool Stored(ILink link)
        {
            return session.ObjectStore.RetrieveObject(13, ((JalvoVanLink)link).SmObject.ObjectId) != null;
        }

        /// <summary>
        /// The editor fills both editor roles, and one Display instance serves as both attribute
        /// factory and value convertor.
        /// </summary>
        DeleteLinkAction Delete(Answers answers)
        {
            Display display = new Display();
            return new DeleteLinkAction(editor, editor, answers, display, display);
        }

        [Fact]
        public void DeleteLinkWithYesToAllRemovesEverySelectedLinkAfterOneQuestion()
        {
            ILink wheel = Link("Wheel"), engine = Link("Engine");
            editor.SetSelection(new INode[] { wheel, engine });
            Answers answers = new Answers();
            // One YesToAll covers every selected link, so the engine link is removed without a
            // second question; Asked equal to 1 proves this.
            answers.Queue.Enqueue(ConfirmationResult.YesToAll);
            DeleteLinkAction delete = Delete(answers);
            Assert.True(delete.AllowOperation());
            delete.Execute();
            Assert.Equal(1, answers.Asked);
            Assert.False(Stored(wheel));
            Assert.False(Stored(engine));
        }

        [Fact]
        public void DeleteLinkStopsAtNoToAllAndIsRefusedOnAPart()
        {
            ILink wheel = Link("Wheel"), engine = Link("Engine"), bolt = Link("Bolt");
            editor.SetSelection(new INode[] { wheel, engine, bolt });
            Answers answers = new Answers();
            // Yes removes the wheel link. NoToAll on the second question stops the loop, so engine
            // is kept and bolt is never asked about.
            answers.Queue.Enqueue(ConfirmationResult.Yes);
            answers.Queue.Enqueue(ConfirmationResult.NoToAll);
            Delete(answers).Execute();
            Assert.False(Stored(wheel));
            Assert.True(Stored(engine));
            Assert.True(Stored(bolt));

            // The root is a part node, not a link, so delete is not offered for it.
            editor.SetSelection(new INode[] { editor.root });
            Assert.False(Delete(answers).AllowOperation());
        }

        [Fact]
        public void CopiedPartIsPastedUnderTheSelectedPartButNotUnderItself()
        {
            ILink wheel = Link("Wheel"), engine = Link("Engine");
            BomClipboard clipboard = new BomClipboard();
            Answers answers = new Answers();
            editor.SetSelection(new INode[] { wheel });
            new CopyAction(editor, clipboard).Execute();
            PasteAction paste = new PasteAction(editor, clipboard, editor, answers);
            // The selection is still wheel, the part just copied, so pasting would put wheel under
            // itself. The editor refuses with one error and leaves the selection on wheel.
            paste.Execute();
            Assert.Equal(1, answers.Errors);
            Assert.Same(wheel, editor.GetSelection()[0]);

            // Under engine the paste is allowed. The new link takes engine's part as parent
            // (OBJECT_ID1) and wheel's part as child (OBJECT_ID2), and becomes the selection.
            editor.SetSelection(new INode[] { engine });
            Assert.True(paste.AllowOperation());
            paste.Execute();
            ISmObject pasted = session.ObjectStore.RetrieveObject(13, ((JalvoVanLink)editor.GetSelection()[0]).SmObject.ObjectId);
            Assert.Equal(((JalvoVanNode)engine.ChildNode).SmObject.ObjectId, pasted.get_Value("OBJECT_ID1"));
            Assert.Equal(((JalvoVanNode)wheel.ChildNode).SmObject.ObjectId, pasted.get_Value("OBJECT_ID2"));
        }

        [Fact]
        public void EditedPartAttributeIsStoredAndShownOnTheNode()
        {
            INode root = editor.root;
            NodeAttributeChangedEventArgs[] changed = null;
            editor.OnNodesAttributesChanged += args => changed = args;
            // Renaming the root writes NAME to the store, updates the node's attributes and raises
            // OnNodesAttributesChanged once, carrying the one change.
            editor.UpdateNodesAttributes(new[] { new NodeAttributeChangedEventArgs(root, root.NodeType.AttributeDefinitions["NAME"], "Truck") });
            Assert.Equal("Truck", session.ObjectStore.RetrieveObject(12, car.ObjectId).get_Value("NAME"));
            Assert.Equal("Truck", root.Attributes["NAME"]);
            Assert.Single(changed);
        }

        [Fact]
        public void LinkAttributeEditTheStoreRefusesFailsAndIsNotAnnounced()
        {
            ILink wheel = Link("Wheel");
            BomEditorLogic locked = new BomEditorLogic(new LockedLinksStorage(new JalvoVanNodesStorage(session.ObjectStore, nodes)), nodes, null, null, null);
            LinkAttributeChangedEventArgs[] changed = null;
            locked.OnLinksAttributesChanged += args => changed = args;
            // The store's COMException surfaces as UpdateLinkFailedException, and changed staying
            // null shows the event is not raised when the update fails.
            Assert.Throws<UpdateLinkFailedException>(() => locked.UpdateLinksAttributes(new[] { new LinkAttributeChangedEventArgs(wheel, wheel.NodeType.AttributeDefinitions["QUANTITY"], 4) }));
            Assert.Null(changed);
        }

        [Fact]
        public void ReplaceTheStoreRefusesMidwayFailsAndSelectsWhatWasReplaced()
        {
            ILink wheel = Link("Wheel"), engine = Link("Engine");
            // With Held set to engine, removing the wheel link succeeds and removing the engine
            // link throws.
            LockedLinksStorage store = new LockedLinksStorage(new JalvoVanNodesStorage(session.ObjectStore, nodes)) { Held = engine };
            BomEditorLogic locked = new BomEditorLogic(store, nodes, new BomNodeRetriever(store, new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore), new JalvoVanConditionTypeFactory(), uses), null, null);
            locked.Initialize(nodes.CreateNodeFromSmObject(car), uses, uses);
            locked.SetSelection(new INode[] { wheel, engine });
            // The wheel link is replaced by one to Tyre before the store refuses engine. The
            // editor throws, yet its selection holds only the link to Tyre, and the old wheel link
            // is gone from the store.
            Assert.Throws<BomEditorLogicException>(() => locked.ReplaceNode(nodes.CreateNodeFromSmObject(New(12, "Tyre")), false, false));
            ILink tyre = (ILink)Assert.Single(locked.GetSelection());
            Assert.Equal("Tyre", tyre.ChildNode.DisplayValue);
            Assert.False(Stored(wheel));
        }

        [Fact]
        public void AddFromCatalogIsOfferedOnlyUnderAPartTypeThatUsesParts()
        {
            // Offered for Part parents joined through the uses link type.
            AddFromCatalogAction add = new AddFromCatalogAction(types.GetNodeTypeByName("Part"), uses, editor, editor);
            editor.SetSelection(new INode[] { Link("Wheel") });
            Assert.True(add.AllowOperation());
            // A Document node is not a Part, so adding from the catalog is refused under it.
            editor.SetSelection(new INode[] { nodes.CreateNodeFromSmObject(New(14, "Drawing")) });
            Assert.False(add.AllowOperation());
        }
    }
}
