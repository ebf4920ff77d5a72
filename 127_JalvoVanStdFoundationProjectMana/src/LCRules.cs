/*
 * Each LCRules instance holds the lifecycle rule for one named operation: who may run it, who is
 * notified, how it propagates up or down a tree, which neighbouring states are checked, and the
 * target state. The first constructor reads the packed values from the TasksManager's AllLCRules
 * record for the operation's id. The second constructor takes the same packed values from the
 * caller, and LCRuleCompressed has matching fields for all of them except destinationState. In
 * both constructors each packed short is split into booleans by masking it with the Authorization,
 * Notification, Propagation and CheckStates enums, and the getters then expose the results
 * read-only.
 */
using Smt = JalvoVan.Std.Interop.JalvoVan;
using Sm = JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Foundation.ProjectManagement {
	/// <summary>
	/// Summary description for LCRules.
	/// </summary>
	internal class LCRules : ILifeCycleRule{
		/// <summary>
		/// Both constructors use the session to resolve the operation by name, and the record-based
		/// constructor also uses it to reach the session utility service.
		/// </summary>
		private Sm.ISmSession session;
		private string operationName;
		private short operationId;
		private bool authProjectManager;
		private bool authInitiator;
		private bool authOwner;
		private bool authExecutor;
		private bool notifyProjectManager;
		private bool notifyInitiator;
		private bool notifyOwner;
		private bool notifyExecutor;
		/// <summary>
		/// ObjectId of the state the operation leads to, either looked up through the session
		/// utility or supplied by the caller.
		/// </summary>
		private int destinationState;
		private NotificationLevelEnum notificationLevel;
		private bool mustPropagateUp;
		private bool canPropagateUp;
		private bool mustPropagateDown;
		private bool canPropagateDown;
		private bool childrenStateShouldBeChecked;
		private bool parentStateShouldBeChecked;
		private bool buildTreeEvenStateIsAlreadyCorrect;
		private int notificationSubject;
		private int notificationBody;

		/// <summary>
		/// The operation name must resolve to an operation, and AllLCRules must hold a record whose
		/// OPERATION_ID equals that operation's Id, because the operation, the index and the record
		/// are all used without checks.
		/// </summary>
		public LCRules(TasksManager tasksManager, string operationName){
			this.session = tasksManager.Session;
			Sm.ISmOperation operation = session.MetaInfo.get_SmOperationByName(operationName);
			this.operationName = operationName;
			operationId = operation.Id;
			int recordIndex = tasksManager.AllLCRules.GetRecordIndex("OPERATION_ID",operationId);
			Smt.SmRecList.SmRecord rec = tasksManager.AllLCRules.GetRecord(recordIndex);

			// Each flag is tested on its own bit, so any combination can be set. For example, a
			// value holding only the TAUTH_INITIATOR and TAUTH_OWNER bits gives authInitiator and
			// authOwner true and the other two false, and a value of zero clears all four.
			short auth = rec.get_ValueAsSmallInt("TDM_AUTHORIZATION");
			authInitiator = (auth & (short)Authorization.TAUTH_INITIATOR)!=0;
			authOwner = (auth & (short)Authorization.TAUTH_OWNER)!=0;
			authProjectManager = (auth & (short)Authorization.TAUTH_PROJECT_MANAGER)!=0;
			authExecutor = (auth & (short)Authorization.TAUTH_EXECUTOR)!=0;
				
			short notify = rec.get_ValueAsSmallInt("TDM_NOTIFY");
			notifyInitiator = (notify & (short)Notification.TNOTIFY_INITIATOR)!=0;
			notifyOwner = (notify & (short)Notification.TNOTIFY_OWNER)!=0;
			notifyProjectManager = (notify & (short)Notification.TNOTIFY_PROJECT_MANAGER)!=0;
			notifyExecutor = (notify & (short)Notification.TNOTIFY_EXECUTOR)!=0;

			short propagation = rec.get_ValueAsSmallInt("TDM_PROPAGATION");
			// The must and can flags for each direction come from separate bits, so a rule can
			// carry both, either or neither for up and down.
			mustPropagateUp = (propagation & (short)Propagation.TPROP_MUST_PROP_BUT_AFTER_RESPONSE_FROM_PARENT)!=0;
			canPropagateUp = (propagation & (short)Propagation.TPROP_CAN_PROP_AFTER_INDEPENDET_FROM_PARENT)!=0;
			mustPropagateDown = (propagation & (short)Propagation.TPROP_MUST_PROP_DOWN)!=0;
			canPropagateDown = (propagation & (short)Propagation.TPROP_CAN_PROP_ONLY_TO_ONE_CHILD)!=0;

			short checkStates = rec.get_ValueAsSmallInt("TDM_CHECK_STATES");
			childrenStateShouldBeChecked = (checkStates & (short)CheckStates.TCHK_CHILD) != 0;
			parentStateShouldBeChecked = (checkStates & (short)CheckStates.TCHK_PARENT) != 0;
			// The tree-building flag is read straight as a boolean, and the notification level is
			// cast from the stored integer, which accepts any number even if the enum does not
			// name it.
			buildTreeEvenStateIsAlreadyCorrect = rec.get_ValueAsBoolean("TDM_BLD_TREE_ALWAYS");
			notificationLevel = (NotificationLevelEnum)rec.get_ValueAsInteger("TDM_NOTIFICATION_LEVEL");
			notificationSubject = rec.get_ValueAsInteger("TDM_NOTIF_SUBJ");
			notificationBody = rec.get_ValueAsInteger("TDM_NOTIF_BODY");
			// The target state is resolved from the operation object through the
			// SmUtil.SmSessionUtil service, and only its ObjectId is kept.
			Smt.SmUtil.ISmSessionUtil smSessionUtil = session.GetService("SmUtil.SmSessionUtil") as Smt.SmUtil.ISmSessionUtil;
			destinationState = smSessionUtil.GetTargetState(operation,true).ObjectId;
		}

		/// <summary>
		/// The decoding matches the record-based constructor, but here AllLCRules and the session
		/// utility are not consulted. The operation is still looked up by name to get its Id, so
		/// the name must exist in the meta info, and destinationState is stored exactly as passed.
		/// </summary>
		public LCRules(TasksManager tasksManager, string operationName,
			short authorization, short notify, short propagation, short checkStates,
			bool buildTreeEvenStateIsAlreadyCorrect, NotificationLevelEnum notificationLevel, int destinationState,
			int notificationSubject, int notificationBody){
			this.session = tasksManager.Session;
			Sm.ISmOperation operation = session.MetaInfo.get_SmOperationByName(operationName);
			this.operationName = operationName;
			operationId = operation.Id;

			authInitiator = (authorization & (short)Authorization.TAUTH_INITIATOR)!=0;
			authOwner = (authorization & (short)Authorization.TAUTH_OWNER)!=0;
			authProjectManager = (authorization & (short)Authorization.TAUTH_PROJECT_MANAGER)!=0;
			authExecutor = (authorization & (short)Authorization.TAUTH_EXECUTOR)!=0;
			notifyInitiator = (notify & (short)Notification.TNOTIFY_INITIATOR)!=0;
			notifyOwner = (notify & (short)Notification.TNOTIFY_OWNER)!=0;
			notifyProjectManager = (notify & (short)Notification.TNOTIFY_PROJECT_MANAGER)!=0;
			notifyExecutor = (notify & (short)Notification.TNOTIFY_EXECUTOR)!=0;

			mustPropagateUp = (propagation & (short)Propagation.TPROP_MUST_PROP_BUT_AFTER_RESPONSE_FROM_PARENT)!=0;
			canPropagateUp = (propagation & (short)Propagation.TPROP_CAN_PROP_AFTER_INDEPENDET_FROM_PARENT)!=0;
			mustPropagateDown = (propagation & (short)Propagation.TPROP_MUST_PROP_DOWN)!=0;
			canPropagateDown = (propagation & (short)Propagation.TPROP_CAN_PROP_ONLY_TO_ONE_CHILD)!=0;

			childrenStateShouldBeChecked = (checkStates & (short)CheckStates.TCHK_CHILD) != 0;
			parentStateShouldBeChecked = (checkStates & (short)CheckStates.TCHK_PARENT) != 0;
			// The this qualifier is required on these lines because the parameters share the
			// fields' names.
			this.buildTreeEvenStateIsAlreadyCorrect = buildTreeEvenStateIsAlreadyCorrect;
			this.notificationLevel = notificationLevel;
			this.notificationSubject = notificationSubject;
			this.notificationBody = notificationBody;

			this.destinationState = destinationState;
		}

		internal string OperationName {
			get { return operationName; }
		}
		internal short OperationId {
			get { return operationId; }
		}
		internal bool AuthProjectManager {
			get{ return authProjectManager;}
		}
		internal bool AuthInitiator {
			get{ return authInitiator;}
		}
		internal bool AuthOwner {
			get{ return authOwner;}
		}
		internal bool AuthExecutor {
			get{ return authExecutor;}
		}
		internal bool NotifyProjectManager {
			get{ return notifyProjectManager;}
		}
		internal bool NotifyInitiator {
			get{ return notifyInitiator;}
		}
		internal bool NotifyOwner {
			get{ return notifyOwner;}
		}
		internal bool NotifyExecutor {
			get{ return notifyExecutor;}
		}
		internal int DestinationState {
			get { return destinationState;}
		}
		internal bool ChildrenStateShouldBeChecked {
			get {return childrenStateShouldBeChecked;}
		}
		internal bool ParentStateShouldBeChecked {
			get {return parentStateShouldBeChecked;}
		}
		internal NotificationLevelEnum NotificationLevel {
			get {return notificationLevel;}
		}
		/// <summary>
		/// The propagation flags and BuildTreeEvenStateIsAlreadyCorrect are public, while the other
		/// getters are internal.
		/// </summary>
		public bool MustBePropagatedUp {
			get { return mustPropagateUp;}
		}
		public bool CanBePropagatedUp {
			get { return canPropagateUp;}
		}
		public bool MustBePropagatedDown {
			get { return mustPropagateDown;}
		}
		public bool CanBePropagatedDown {
			get { return canPropagateDown;}
		}
		public bool BuildTreeEvenStateIsAlreadyCorrect {
			get { return buildTreeEvenStateIsAlreadyCorrect;}
		}
		internal int NotificationSubject {
			get { return notificationSubject;}
		}
		internal int NotificationBody {
			get { return notificationBody;}
		}		
	}

	/// <summary>
	/// When reading the values for the rules from the DB, create instances of this struct
	/// until all of them are compressed the way we want, and then copy these values
	/// to the LCRule.
	/// </summary>
	internal struct LCRuleCompressed {
		/// <summary>
		/// The authorization, notify, propagation and checkStates fields keep the raw packed bits,
		/// and they are only split into booleans when handed to LCRules.
		/// </summary>
		internal string operationName;
		internal short authorization;
		internal short notify;
		internal NotificationLevelEnum notificationLevel;
		internal short propagation;
		internal short checkStates;
		/// <summary>
		/// Passed to the LCRules constructor that takes these values, like the others.
		/// </summary>
		internal bool buildTreeEvenStateIsAlreadyCorrect;
		internal int notificationSubject;
		internal int notificationBody;
		/// <summary>
		/// Every field is copied unchanged from its argument, and no bits are decoded or validated
		/// at this point.
		/// </summary>
		internal LCRuleCompressed(string operationName, short authorization,
			short notify, NotificationLevelEnum notificationLevel,
			short propagation, short checkStates, bool buildTreeEvenStateIsAlreadyCorrect,
			int notificationSubject, int notificationBody){

			this.operationName = operationName;
			this.authorization = authorization;
			this.notify = notify;
			this.notificationLevel = notificationLevel;
			this.propagation = propagation;
			this.checkStates = checkStates;
			this.buildTreeEvenStateIsAlreadyCorrect = buildTreeEvenStateIsAlreadyCorrect;
			this.notificationSubject = notificationSubject;
			this.notificationBody = notificationBody;
		}
	}
}
