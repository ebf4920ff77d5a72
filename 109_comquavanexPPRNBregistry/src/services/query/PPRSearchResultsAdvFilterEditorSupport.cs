using System;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBregistry.interfaces;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNBregistry.services.query
{
	public class PPRSearchResultsAdvFilterEditorSupport
	{
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		//------------------------------------------
		//gets the access widget from the dialog
		private static PPRAccessWidgetIF getAccessWidget(CATDialog iFrom)
		{
			// Walks up from the table that owns the advanced filter editor through its parents, so
			// the first ancestor implementing PPRAccessWidgetIF wins; null means no such ancestor.
			for (CATDialog from = CATTable.advEditorGetTable(iFrom); from!=null;from = from.getParent())
				if (from is PPRAccessWidgetIF)
				{

					if (_trace.isTracing(1))
						_trace.traceText("PPRSearchResultsAdvFilterEditorSupport.getAccessWidget=" + from);
					return (PPRAccessWidgetIF)from;
				}

			
			if (_trace.isTracing(1))
				_trace.traceText("PPRSearchResultsAdvFilterEditorSupport.getAccessWidget NULL!");
			return null;
		}

		//------------------------------------------
		//gets the current criteria when filling the AdvEditor
		public static PPRCriteria getCurrentCriteria(CATDialog iFrom)
		{
			PPRCriteria rep = null;

			//the accessWidget is the widget used to display the search results
			PPRAccessWidgetIF from = getAccessWidget(iFrom);
			// Without an access widget above the editor there is no search, so the criteria stay
			// null and callers must handle that.
			if (from != null) 
				//ask querymanager the criteria of this request
				rep = from.getCriteria();
	
			if (_trace.isTracing(1))
				_trace.traceText("PPRSearchResultsAdvFilterEditorSupport.getCurrentCriteria=" + rep);
			
			return rep;
		}

		//------------------------------------------
		//gets the filterValue
		public static String getCurrentFilterValue(CATDialog iFrom) 
		{ 
			return CATTable.advEditorGetCurFilterValue(iFrom); 
		}

		//------------------------------------------
		//sets the filter value
		public static void setFilterValue(CATDialog iFrom, String iFilter)
		{
			CATTable.advEditorSetFilterValue(iFrom, iFilter);
		}
	}
}
