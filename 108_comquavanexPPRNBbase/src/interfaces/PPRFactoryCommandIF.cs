/*
 * Decides, per session, widget, adapter, environment and type, whether a widget is supported and
 * which command it uses.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRFactoryCommandIF
	{
		public bool isWidgetSupported(com.quavanex.catjsystem.CATSession iSession, String iWidgetId, String iAdapter, String iEnvironment, String iType);
		public String getCommand(com.quavanex.catjsystem.CATSession iSession, String iWidgetId, String iAdapter, String iEnvironment, String iType);
	}
}
