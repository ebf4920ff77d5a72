/*
 * Builds the attribute set for an inactivate lifecycle task by adding effective dates, a note and
 * a phase reference to the attributes the base class sets up, using the session for the phase
 * lookup.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Foundation.Data.Lifecycle
{
    /// <summary>
    /// Summary description for InactivateTaskAttributes.
    /// </summary>
    public class InactivateTaskAttributes : LifecycleOperationTaskAttributes
    {
		#region Constructor
		public InactivateTaskAttributes(ISmSession session): base(session)
		{
		}
		#endregion
		#region Override
		#region Task Attributes
		protected override void InitTaskAttrributes(TaskAttrributesCollection attributes)
		{
			// The base attributes are added first, so these four come after them in the
			// collection.
			base.InitTaskAttrributes(attributes);
			TaskAttrribute taskAttribute;
			// The current local time is round-tripped through an OLE Automation double, which
			// rounds it to the nearest millisecond.
			taskAttribute=new TaskAttrribute("EFFECTIVE_FROM",SmDataTypesEnum.smDataTypeDateTime,-1,DateTime.FromOADate(DateTime.Now.ToOADate()));
			attributes.AddTaskAttribute(taskAttribute.Name,taskAttribute);
			// DateTime.MinValue converts to the OLE Automation value 0, so this default is the OLE
			// zero point, not DateTime.MinValue.
			taskAttribute=new TaskAttrribute("EFFECTIVE_UNTIL",SmDataTypesEnum.smDataTypeDate,-1,DateTime.FromOADate(DateTime.MinValue.ToOADate()));
			attributes.AddTaskAttribute(taskAttribute.Name,taskAttribute);
			taskAttribute=new TaskAttrribute("DSC_NOTE",SmDataTypesEnum.smDataTypeText,256,"");
			attributes.AddTaskAttribute(taskAttribute.Name,taskAttribute);
			short phaseClassId = SmSession.MetaInfo.GetInternalSmClass("TDM_PHASE").ClassId;
			ISmLookUpObjects phases = SmSession.ObjectStore.GetLookUpList(phaseClassId);
			// The phase defaults to the id of the default object in the TDM_PHASE lookup list.
			taskAttribute=new TaskAttrribute("PHASE",SmDataTypesEnum.smDataTypeReference,-1,phases.DefaultObject.Id);
			attributes.AddTaskAttribute(taskAttribute.Name,taskAttribute);
		}
		#endregion
		#endregion
	}
}
