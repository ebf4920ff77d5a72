/*
 * Default settings are held as constants on an interface, so implementers and callers read them
 * without an instance. The XML strings give the query dialog list and, for the viewer settings
 * marked obsolete and for the open command, lists of accepted mime type values, each as a flat
 * list of elements under one root. The numeric and format defaults cover query result sizing, date
 * formatting and number formatting. The number pattern is the only value computed at runtime; all
 * the others are fixed when the code is compiled.
 */
namespace com.quavanex.PPRNBbase.settings
{
	using System;

	/**
 * Defines properties and settings values.
 */

	public interface SettingsDef 
	{
		/// <summary>
		/// Each Query element pairs a two-word Tag, whose second word is SimpleQuery or
		/// AdvancedQuery, with an XMLDlg dialog name. There are seven entries, and two first words
		/// appear with both query kinds.
		/// </summary>
		public const string querySettings = "" +
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<Queries>" +
		"<Query Tag=\"RemoteFile SimpleQuery\" XMLDlg=\"RemoteFileSimpleQuery\" />" +
		"<Query Tag=\"DeclarativeFile SimpleQuery\" XMLDlg=\"PPRDeclarativeFileSimpleQuery\" />" +

		"<Query Tag=\"ENOVIAvpm SimpleQuery\" XMLDlg=\"VPMSimpleQuery\" />" +
		"<Query Tag=\"ENOVIAvpm AdvancedQuery\" XMLDlg=\"VPMIntermediateQuery\" />" +

		"<Query Tag=\"ENOVIA_LCA SimpleQuery\" XMLDlg=\"EnoviaSimpleQuery\" />" +
		"<Query Tag=\"ENOVIA_LCA AdvancedQuery\" XMLDlg=\"EnoviaExtendedQuery\" />" +

		"<Query Tag=\"Favorites SimpleQuery\" XMLDlg=\"WorkspaceSimpleQuery\" />" +
		"</Queries>";

		/// <summary>
		/// Result sizing defaults: 20 rows by 5 columns makes 100 cells, with 40 as the character
		/// default.
		/// </summary>
		public const int DEFAULT_QUERY_RESULT_ROWS = 20;
		public const int DEFAULT_QUERY_RESULT_COLS = 5;
		public const int DEFAULT_QUERY_RESULT_CHAR = 40;

		/// <summary>
		/// In this pattern MM is the month and mm the minutes, HH is a 24-hour clock, and the date
		/// and time parts are separated by slashes and colons.
		/// </summary>
		public const string DEFAULT_DATE_FORMAT_PATTERN = "yyyy/MM/dd HH:mm:ss";

		/// <summary>
		/// A method call cannot be const, so this is static readonly and is set when the type
		/// initializes. Java's Float.toString writes 1000000.0f in plain decimal as "1000000.0",
		/// because values under ten million avoid the exponent form.
		/// </summary>
		public readonly static String DEFAULT_NUMBER_FORMAT_PATTERN =  java.lang.Float.toString( 1000000.0f );

		/**
		* Default 3DViewer settings used in Legacy AppContainerCATIA  
		* @@depracated  
		*/
		[System.ObsoleteAttribute]
		public const string default3DViewerSettings = "" +
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<3DViewerMT>" +
		"<MimeType value=\"PRODUCTROOTCLASS\"/>" +
		"<MimeType value=\"PART_LIST\"/>" +
		"<MimeType value=\"CATPART\"/>" +
		"<MimeType value=\"CATPRODUCT\"/>" +
		"<MimeType value=\"MODEL\"/>" +
		"<MimeType value=\"CGR\"/>" +
		"<MimeType value=\"MF1\"/>" +
		"<MimeType value=\"ASM\"/>" +
		"<MimeType value=\"PKG\"/>" +
		"<MimeType value=\"DRW\"/>" +
		"<MimeType value=\"VDA\"/>" +
		"<MimeType value=\"PRT\"/>" +
		"<MimeType value=\"X_T\"/>" +
		"<MimeType value=\"X_B\"/>" +
		"<MimeType value=\"PAR\"/>" +
		"<MimeType value=\"SLDASM\"/>" +
		"<MimeType value=\"SLDPRT\"/>" +
		"<MimeType value=\"IPT\"/>" +
		"<MimeType value=\"SAT\"/>" +
		"<MimeType value=\"VRML\"/>" +
		"<MimeType value=\"OBJ\"/>" +
		"<MimeType value=\"BYU\"/>" +
		"<MimeType value=\"SLP\"/>" +
		"<MimeType value=\"STL\"/>" +
		"<MimeType value=\"GBF\"/>" +
		"<MimeType value=\"GAF\"/>" +
		"<MimeType value=\"IGS\"/>" +
		"<MimeType value=\"PDB\"/>" +
		"</3DViewerMT>";

		/**
		* Default 2DViewer settings used in Legacy AppContainerCATIA  
		* @@depracated  
		*/
		[System.ObsoleteAttribute]
		public const string default2DViewerSettings = "" +
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<2DViewerMT>" +
		"<MimeType value=\"CATDRAWING\"/>" +
		"<MimeType value=\"CGM\"/>" +
		"<MimeType value=\"HPGL2\"/>" +
		"<MimeType value=\"BMP\"/>" +
		"<MimeType value=\"JPG\"/>" +
		"<MimeType value=\"TIFF\"/>" +
		"<MimeType value=\"MODEL\"/>" +
		"<MimeType value=\"DXF\"/>" +
		"<MimeType value=\"DWG\"/>" +
		"</2DViewerMT>";

		/**
		* Default open command used when using documents with URL in Legacy AppContainerCATIA  
		*/
		public const string defaultOpenCommand = "" +
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
		"<OpenCMDMT>" +
		"<MimeType value=\"PDF\"/>" +
		"<MimeType value=\"XLS\"/>" +
		"<MimeType value=\"DOC\"/>" +
		"<MimeType value=\"PPT\"/>" +
		"<MimeType value=\"HTML\"/>" +
		"<MimeType value=\"GIF\"/>" +
		"<MimeType value=\"TXT\"/>" +
		"</OpenCMDMT>";
	}

}
