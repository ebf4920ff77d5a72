/*
 * Binds a command bar to a TaskGrid so that the user can perform selected workflow tasks on a flow
 * node. On data binding, the bar takes its perform context and command names from the command
 * bar's dictionaries. It is hidden unless the current user is among the node's users and at least
 * one node task can be performed. When the perform command fires, each selected grid node is
 * matched to a performable task on the node, and the matches are executed through the node's
 * single inbox queue item. The leading object identifier and the command name are kept across
 * postbacks in view state.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmartWebAppUtils;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmartFlowNative;
using JalvoVan.Std.Web.UI;
using JalvoVan.Std.Web.UI.SmartMenu;
using JalvoVan.Std.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.ObjectTreeGrid;
using JalvoVan.Std.Web.UI.WebControls.WorkFlow;
using System.ComponentModel;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Web.UI.WebControls.Commands.CommandBarBinder 
{
	/// <remarks>
	///		A binder that perform Tasks.<br/>
	///		Supported tops:<br/>
	///			1. Perform<br/>
	///		Supported control:<br/>
	///			1. <see cref="TaskGrid">TaskGrid</see> control.
	/// </remarks>
	public class TasksBinder : BaseBinder 
	{
		/// <summary>
		/// Created on demand by the LeadingObject getter and stored in view state at index 1.
		/// </summary>
		private ObjectIdentifier	leadingObject = null ;
		private string				commandPerform = string.Empty ;
		/// <summary>
		/// Set by HandleCommand from the object store, or by LoadCommandBarData from ObjectCache
		/// when it is still null.
		/// </summary>
		private ISmObject			leadingSmObject ;
		private string				contextPerform = string.Empty ;
		/// <summary>
		/// Read again from the grid each time, in both HandleCommand and NeedToShowPerformCommand.
		/// </summary>
		private int					nodeObjectId ;

        #region init
        public TasksBinder(ICommandBar commandBar, WebControl control)
            : base(commandBar, control) {}

        public TasksBinder() : base()
        {}
		#endregion init

		protected override object SaveViewState() 
		{
			object baseState =	base.SaveViewState();
			// Layout: index 0 is base state, 1 is the leading identifier, 2 is the perform command
			// name and 3 is an unused slot. LoadViewState reads the same positions, so the order
			// must stay in step. ContextPerform is not saved because LoadCommandBarData reads it
			// again on every bind.
			return new object[] { 	baseState,
				leadingObject,
				CommandPerform,
				null
				} ;
		}


		protected override void LoadViewState(object savedState) 
		{
			if (savedState != null) 
			{
				object[] myState = (object[])savedState;
				if (myState[0] != null)
				{
					base.LoadViewState(myState[0]);
				}
				leadingObject = (ObjectIdentifier)myState[1];
				CommandPerform = (string)myState[2];
			}
		}

        /// <summary>
        /// Returns true when the task's operation id equals the id of any operation of the revision
        /// control mechanism. Meta info is queried again on each call, and the scan stops at the
        /// first match.
        /// </summary>
        private bool IsLifeCycleOperation(ISmTask task )
        {
            ISmMetaInfo metaInfo = SessionUtility.SmSession.MetaInfo;
            string revCtrlMechName = metaInfo.StdClassMechanismNames.RevisionControl ;
            short revCtrlMechId = SessionUtility.SmSession.MetaInfo.get_MechanismId( revCtrlMechName );
            ISmOperations revCtrlOps = SessionUtility.SmSession.MetaInfo.get_OperationsForMechanism( revCtrlMechId, true );
            bool isLifeCycleOperation = false;
            for (int i = 0; i < revCtrlOps.Count ; i++ )
            {
                if (task.OperationID == revCtrlOps[i].Id)
                {
                    isLifeCycleOperation = true;
                    break;
                }
            }

            return isLifeCycleOperation;
        }
		protected override void OnCommand(object sender, CommandEventArgs e)
		{
			base.OnCommand(sender, e);
			HandleCommand(e.CommandName);
			// Runs after HandleCommand, so it marks the event handled even when the command name
			// is not the perform command.
			e.Handled = true;
		}


		private void HandleCommand(string commandName)
		{
			if(commandName.Equals( CommandPerform))
			{
				// Copies the grid's selection into a new list before any tasks run.
				ArrayList selectedNodes = new ArrayList(((TaskGrid) control).SelectedNodes) ;

                ArrayList tasksToPerform = new ArrayList();
				leadingSmObject = SessionUtility.SmSession.ObjectStore.RetrieveObject( LeadingObject.ClassId, LeadingObject.ObjectId ) ;
				nodeObjectId = ((TaskGrid) control).NodeObjectId; 
				// With no node id, nothing is performed, but the grid and the binder are still
				// rebound below.
				if (nodeObjectId > 0)
				{
					ISmFlowStore flowStore = SessionUtility.GetFlowStore();
					ISmNode node = flowStore.OpenNode(nodeObjectId);
					ISmTasks tasks = node.Tasks;
                    ISmTask t;
                    ISmObject executor = ((TaskGrid)control).Executor;
                     object sobj = ((TaskGrid)control).LeadingObjectAsISmObject;
                    // For each selected node, the first task in node order that passes every check
                    // and whose raw object and class ids match the node's object is collected.
                    foreach (ObjectTreeGridNode o in selectedNodes)
                    {
                        for (int i = 0; i < tasks.Count; i++)
                        {
                            t = tasks[i];

                            // Sub-process tasks, tasks the executor cannot perform on the leading
                            // object, and revision control operations are all skipped.
                            if (t.TaskType != TaskTypesEnum.TT_SUB_PROCESS &&
                                Utilities.TaskCanBePerformed(t, sobj, executor) && !IsLifeCycleOperation(t))
                            {
                                ISmRawTask smRawTask = (ISmRawTask)t;
                                if(smRawTask.ObjectID == o.Object.ObjectId && smRawTask.ClassID == o.Object.ClassId)
                                {
                                    tasksToPerform.Add(t);
                                    break;
                                }
                            } 
                        }
                    }

					if( tasksToPerform.Count > 0)
					{
                        PerformTasks( leadingSmObject, tasksToPerform, nodeObjectId );
					}
				}
				// Rebinds the grid and then this binder, so the task list and the bar's visibility
				// reflect the executed tasks.
				control.DataBind();
				DataBind();
			}
		}
		
		private void InitializeCommandsAndContexts() 
		{
			// Each name is taken from the dictionary only when its key exists; otherwise the
			// previous value stays.
			if(CommandBarContexts.ContainsKey("InternalPerformContext"))
				ContextPerform = (string) CommandBarContexts["InternalPerformContext"] ;
			if(CommandBarCommands.ContainsKey("InternalPerformCommand"))
				CommandPerform = (string) CommandBarCommands["InternalPerformCommand"] ;
		}


		protected override void LoadCommandBarData()
		{
			base.LoadCommandBarData ();
			((CommandBar) CommandBar).TranslationNamespaceUri = "jalvovan.std.NLS.Controls.WebEditor";
			
			InitializeCommandsAndContexts () ;	
			// Clears the bar and adds back only the perform context.
			CommandBar.ClearContexts();
			CommandBar.AddContextByName(ContextPerform);

            if (leadingSmObject == null)
                leadingSmObject = ObjectCache.GetObject( SessionUtility.SmSession, LeadingObject.ClassId, LeadingObject.ObjectId ) ;

			// Hides the whole command bar control when no task on the node can be performed by
			// this user.
			if (!NeedToShowPerformCommand() )
			{
				((WebControl) CommandBar).Visible = false ;
			}
			CommandBar.DataBind();
		}


		/// <summary>
		/// Returns false when there is no node id, when the user is not in the node's users, when
		/// tasks is null, or when no task passes TaskCanBePerformed. Unlike HandleCommand, it does
		/// not exclude sub-process or revision control tasks.
		/// </summary>
		private bool NeedToShowPerformCommand()
		{
			ISmFlowStore flowStore = SessionUtility.GetFlowStore();
			
			bool isNeedToShow = false;
			
			nodeObjectId = ((TaskGrid)control).NodeObjectId; 
			ISmObject executor = ((TaskGrid)control).Executor;
			// This local hides the leadingSmObject field, which stays unchanged here.
			object leadingSmObject = ((TaskGrid)control).LeadingObjectAsISmObject;

			ISmTasks tasks ;

			if (nodeObjectId > 0)
			{
				ISmNode node = flowStore.OpenNode(nodeObjectId);

				// IndexOf yields -1 when the session user is not listed on the node.
				int userPos = node.Users.IndexOf(SessionUtility.SmSession.UserMetaInfo.UserId);

				bool userIsExequtor = userPos > -1;

				if(!userIsExequtor)
					return false;

				tasks = node.Tasks;
				if (tasks != null)
				{
					{
						ISmTask task;
						for (int i = 0; i < tasks.Count; i++)
						{
							task = tasks[i];
                            if (Utilities.TaskCanBePerformed(task, leadingSmObject, executor))
							{
								isNeedToShow = true;
								break;
							} 
						}
					}
				}
			} 
			return isNeedToShow ;		
		}

		/// <summary>
		/// Opens a native node for the id and asks the raw flow session for its inbox queue. It
		/// returns an item only when the queue holds exactly one. With zero or several items it
		/// returns null, and PerformTasks then does nothing.
		/// </summary>
		private ISmFlowQueueItem getInboxQueueItem(int nodeObjId)
		{
			ISmFlowStore flowStore = SessionUtility.GetFlowStore();
			ISmFlowQueueItem leadingItem = null;
			SmNode nodeNative = flowStore.NewNode();
			nodeNative.Open(nodeObjId);

			ISmFlowQueue testQueue = (flowStore.FlowSession as ISmRawFlowSession).InBoxQueueByNode( nodeNative );
			if (testQueue.Count == 1)
			{
				leadingItem = (ISmFlowQueueItem)testQueue[0];
			}

			return leadingItem;
		}		

		private void PerformTasks(ISmObject leadingObject, ArrayList tasksToPerform, int nodeObjectId)
		{
			ISmFlowQueueItem leadingItem = null;
			leadingItem = getInboxQueueItem( nodeObjectId );
			if (leadingItem == null)
				return;

			#region work with helpers
			// Builds a task collection bound to the item's node, filled with the collected tasks,
			// each cast to SmTask.
			SmTasks taskCollection = (SmTasks)((ISmFlowStore)leadingItem.FlowStore).NewTasks( leadingItem.Node ) ;
			foreach(SmTask smTask in tasksToPerform)
			{
				taskCollection.Add(smTask) ;
			}
			leadingItem.SelectedTasks = taskCollection;
			
			// For an object whose class has the process super class, every object of the item is
			// selected. Otherwise a multi-object collection holding only the leading object, under
			// an empty key, is selected.
			if (leadingObject.SmClass.SuperClassId == Utilities.GetProcessSuperClassId())
			{
				leadingItem.SelectAllObjects();
			}
			else
			{
				ISmMultiObjects smMultiObjects = SessionUtility.SmSession.ObjectStore.NewMultiObjects();
				smMultiObjects.AddObject( "", leadingObject );
				leadingItem.SelectedObjects = smMultiObjects ;
			}

			SmActiveProcess activeProcess = leadingItem.ActiveProcess ;
			// The item is accepted only when it has no active process yet. The active process is
			// then read again, so the one Accept creates is the one used.
			if(activeProcess == null)
			{
				leadingItem.Accept();
			}
			((ISmActiveProcess)leadingItem.ActiveProcess).ExecuteSelectedTasks();
			#endregion
		}



		// public properties and methods
		public override void DataBind()
		{
			// The command bar is reloaded only when one is attached.
			base.DataBind ();
			if( CommandBar != null )
				LoadCommandBarData();
		}

		#region Properties
		public string ContextPerform
		{
			get { return contextPerform; }
			set { contextPerform = value; }
		}


		public string CommandPerform
		{
			get { return commandPerform; }
			set { commandPerform = value; }
		}
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
	    NotifyParentProperty(true),Category("Misc"),
		Description("The leading SmObject object identifier.")]
		public ObjectIdentifier LeadingObject
	    {
		    get
		    {
			    // The getter never returns null; when unset, it creates and keeps an empty
			    // identifier.
			    if (leadingObject == null)
			    {
				    leadingObject = new ObjectIdentifier();
			    }
			    return leadingObject;
		    }
		
		   set
		   {
			    leadingObject = value;
		    }
		}

		#endregion Properties

	}
}
