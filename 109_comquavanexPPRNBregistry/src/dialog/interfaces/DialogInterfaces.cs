// The widget dialog interfaces, as their callers in this part use them.
namespace com.quavanex.PPRNBregistry.dialog.interfaces
{
	using System;
	using com.quavanex.catjsystem;
	using com.quavanex.catjdialog;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNBregistry.action.interfaces;

	/// <summary>A navigator widget: its control name and ID, the actions it offers and the dialog holding it.</summary>
	public interface PPRWidgetDialogIF
	{
		String getCtrlName();
		String getWidgetID();
		String getNLSName();
		CATDialog getContainerWdg();
		ActionDescription[] getSupportedActions();
		ActionDescription[] getSupportedActions(PortalUID[] uids);
	}

	public interface PPRWidgetDialogIF2
	{
		PPRWidgetDialogContextIF getWidgetContext();
	}

	public interface PPRWidgetDialogContextIF
	{
		String getWidgetID();
		String getWidgetName();
		String getWidgetProperty(String iPropertyName);
	}

	/// <summary>A graph widget with a context menu.</summary>
	public interface CATGraphMenuProvider
	{
		CATNotification getMenuNotification();
	}

	/// <summary>A widget that can be brought to the front; focusNotification asks its container for the focus.</summary>
	public interface PPRFocusInterface
	{
		public static readonly CATNotification focusNotification = new CATNotification("PPRFocus");
		CATNotification getFocusNotification();
		void processFocusNotification();
		void addCallback(CATNotification iNotif, object iTarget, string iMethod, object iData);
		void removeCallback(CATNotification iNotif, object iTarget, string iMethod, object iData);
	}

	public interface PPRActivateIF
	{
		void activate();
	}
}
