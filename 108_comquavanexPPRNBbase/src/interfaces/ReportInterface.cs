namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	/*
	 *    Interface defines all methods for supporting a report in PPR
	 *  
	 */ 
	public interface ReportInterface
	{

		// Below Strings used to set and get the Report Widget Name 
		public const string TREE  = "tree";
		/// <summary>
		/// Widget names returned by getWidgetName; TREE, ARRAY and BINARY are the three defined
		/// values.
		/// </summary>
		public const string ARRAY = "array";
		public const string BINARY = "binary";


		// this method returns widget name in which report shd be populated
		public String getWidgetName();

		// this method returns report data type 
		public String GetReportDataType();

		// this method returns report XML data which is set of tags and values
		public String GetReportXMLData();
	}
}
