// The action registry's interfaces, as their callers in this part use them.
namespace com.quavanex.PPRNBregistry.action.interfaces
{
	using System;
	using com.quavanex.catjsystem;
	using com.quavanex.catjdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBregistry.dialog.interfaces;

	/// <summary>An action a widget offers: its name, icon, the widget method that runs it and where it is shown.</summary>
	public interface ActionDescription
	{
		String getActionName();
		String getIcon();
		String getMethodActionName();
		/// <summary>Below 10 the action takes one object, from 10 on several.</summary>
		int getInputType();
		bool addInCtxMenu();
		bool addInToolBar();
		String[] getAssociatedType();
		String[] getExcludedType();
	}

	/// <summary>A custom action's controller: what runs it (its motor) and on which inputs.</summary>
	public interface ActionCtrlIF
	{
		String getID();
		int getType();
		int getVersion();
		String getMotor();
		String[] getInputs();
	}

	/// <summary>One custom action of an action adapter.</summary>
	public interface ActionRepIF
	{
		String getID();
		String getAlias();
		String getIcon();
		/// <summary>The submenu the action goes in, null at the top.</summary>
		String getPath();
		bool isEnabled();
	}

	/// <summary>An action whose submenu has its own label and icon.</summary>
	public interface ActionRepPathExtIF : ActionRepIF
	{
		String getPathAlias();
		String getPathIcon();
	}

	/// <summary>An action adapter: the custom actions it offers on objects.</summary>
	public interface ActionAdapterSessionIF
	{
		ActionRepIF[] getActionsOn(CATSession iSession, PortalUID[] iUids);
	}

	public interface PPRContextualActionAdapterIF
	{
		ActionRepIF[] getActionsOn(PPRActionContext iContext, PortalUID[] iUids);
	}

	public interface ActionControllerSessionIF
	{
		ActionCtrlIF getActionController(CATSession iSession, String iWidgetID, String iActionID, PortalUID[] iUids);
	}

	public interface PPRContextualActionControllerIF
	{
		ActionCtrlIF[] getActionController(CATSession iSession, PPRWidgetDialogContextIF iWidgetContext, String iActionID, PortalUID[] iUids);
	}

	public interface ActionControllerContextIF
	{
		ActionCtrlIF getActionController(PPRActionContext iContext, String iActionID, PortalUID[] iUids);
	}

	/// <summary>Where an action is asked for: portal, session and widget.</summary>
	public interface PPRActionContext
	{
		CATSession getSession();
		String getPortalID();
		bool isPortletMode();
		PPRWidgetDialogContextIF getContainerContext();
	}
}
