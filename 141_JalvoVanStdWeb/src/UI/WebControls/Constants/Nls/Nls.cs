/*
 * Supplies the text keys and default English texts used by the web controls. CommonKey and
 * CommonValue form one pair of tables and ErrorKey and ErrorValue another; in each pair a key and
 * its default text share the same member name. Most keys have a default of the same name, but the
 * pairing is not complete in either direction. Most members are protected internal, so they are
 * reachable inside the assembly and from derived classes. Several defaults are composite format
 * strings whose {0}, {1} and {2} placeholders the caller fills in. NamespaceUri holds the
 * namespace URIs the controls' texts are grouped under.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls
{
	/// <summary>Web User Interface namespace URIs</summary>
	public class NamespaceUri
	{
		/// <summary>Visual Components namespace URI</summary>
		protected internal const string VisualComponents	= "jalvovan.std.NLS.Controls.VisualComponents";

		/// <summary>Controls namespace URI</summary>
		protected internal const string Controls			= "jalvovan.std.NLS.Controls";
	}

	/// <summary>
	/// JalvoVan.Std.Web.UI.WebControls.Constants.Nls.CommonKey
	/// <para>Common text keys (NLS)</para>
	/// </summary>
	public class CommonKey
	{
		/// <summary>
		/// Declared protected only, unlike the keys below, so it is visible to derived classes but
		/// not to other types in the assembly.
		/// </summary>
		protected const string NameSpace						= "";	// special empty namespace

		// Namespace - ''
		protected internal const string DescriptionLabel		= "LBLDESCRIPTION";
		/// <summary>
		/// Pairs with SelectDate and SelectColor in CommonValue.
		/// </summary>
		protected internal const string SelectDate				= "LBLSELECTDATE";
		protected internal const string SelectColor				= "LBLSELECTCOLOR";        
        /// <summary>
        /// The member name differs from the key string it holds, so code must refer to the member
        /// rather than rebuild the key from the name.
        /// </summary>
        protected internal const string UserName                = "LBLLOGINNAME";
        protected internal const string Password                = "LBLPASSWORD";
        /// <summary>
        /// OldPassword, NewPassword and ConfirmNewPassword are the labels for a password change,
        /// matched by equally named defaults in CommonValue.
        /// </summary>
        protected internal const string OldPassword             = "LBLOLDPASSWORD";
        protected internal const string NewPassword             = "LBLNEWPASSWORD";
        protected internal const string ConfirmNewPassword      = "LBLCONFIRMNEWPASSWORD";
		protected internal const string NoItemsToShow 			= "LBLTHEREARENOITEMSTODISPLAY";
		/// <summary>
		/// LinkToProjects and AddToDesktop have no equally named entry in CommonValue.
		/// </summary>
		protected internal const string LinkToProjects 			= "LBLLINKTOPROJECTS";
		protected internal const string AddToDesktop			= "LBLADDTODESKTOP";
		protected internal const string ErrorDetails			= "LBLERRORDETAILS";
		protected internal const string Errors					= "LBLERRORS";
		protected internal const string Warnings				= "LBLWARNINGS";
		protected internal const string All						= "BTNALL";
		protected internal const string AllCaptionWithHyphen	= "LBLALLCAPTIONWITHHYPHEN";
		protected internal const string Filter					= "MNIFILTER";
		protected internal const string ClickItemSeeDetails		= "LBLCLICKITEMSEEDETAILS";
		protected internal const string FilterType				= "LBLFILTERTYPE";
		/// <summary>
		/// Holds the same key string as ErrorCodeLabel, so as keys the two members are
		/// interchangeable, even though their CommonValue defaults differ in the case of "code".
		/// </summary>
		protected internal const string ErrorCode				= "LBLERRORCODE";
		protected internal const string Code					= "LBLCODE";
		protected internal const string RelatedObjectsLabel		= "LBLRELATEDOBJECTS";
		protected internal const string ErrorCodeLabel			= "LBLERRORCODE";
		protected internal const string ShowAllErrors			= "LNKSHOWALLERRORS";
		protected internal const string Caption					= "LBLCAPTION";
		protected internal const string Url						= "LBLURL";
		protected internal const string BackToTop				= "NAMBACKTOTOP";
		protected internal const string Expand					= "NAMEXPAND";
		protected internal const string Collapse				= "NAMCOLLAPSE";
		/// <summary>
		/// Edit, Update and Cancel each come with a DetailedText key whose default is a longer
		/// phrase describing the edit-mode action.
		/// </summary>
		protected internal const string Edit					= "LBLEDIT";
		protected internal const string EditDetailedText		= "LBLEDITDETAILEDTEXT";
		protected internal const string Update					= "LBLUPDATE";
		protected internal const string UpdateDetailedText		= "LBLUPDATEDETAILEDTEXT";
		protected internal const string Cancel					= "BTNCANCEL";
		protected internal const string CancelDetailedText		= "LBLCANCELDETAILEDTEXT";
		protected internal const string Ok						= "BTNOK";
		protected internal const string Retrieve				= "NAMRETRIEVE";
		protected internal const string Information				= "LBLINFORMATION";
		/// <summary>
		/// JumpTo and the four Display keys below map to defaults that carry a {0} placeholder.
		/// </summary>
		protected internal const string JumpTo					= "LBLJUMPTO";
		protected internal const string DisplayPrev				= "LBLDISPLAYPREV";
		protected internal const string DisplayNext				= "LBLDISPLAYNEXT";
		protected internal const string DisplayFirst			= "LBLDISPLAYFIRST";
		protected internal const string DisplayLast				= "LBLDISPLAYLAST";
		protected internal const string UpImage					= "LBLUPIMAGE";
		protected internal const string DownImage				= "LBLDOWNIMAGE";
		/// <summary>
		/// Unit words for relative times, used alongside RelativeTimeFormat.
		/// </summary>
		protected internal const string Days					= "LBLDAYS";
		protected internal const string Hours					= "LBLHOURS";
		protected internal const string Minutes					= "LBLMINUTES";
		protected internal const string Seconds					= "LBLSECONDS";
		protected internal const string RelativeTimeFormat		= "LBLRELATIVETIMEFORMAT";
		/// <summary>
		/// The only public member of the class, so it is reachable from outside the assembly
		/// without deriving.
		/// </summary>
		public const string EvaluationReport					= "LBLEVALUATIONREPORT";
	}

	/// <summary>
	/// JalvoVan.Std.Web.UI.WebControls.Constants.Nls.CommonValue
	/// <para>Common text values (NLS)</para>
	/// </summary>
	public class CommonValue
	{
		// Namespace - ''
		protected internal const string DescriptionLabel			= "Description:";
		/// <summary>
		/// Defaults named like the keys in CommonKey; the value a caller wants is found by using
		/// the same member name in both classes.
		/// </summary>
		protected internal const string UserName					= "User Name";
		protected internal const string OldPassword					= "Old Password";
		protected internal const string NewPassword					= "New Password";
		protected internal const string ConfirmNewPassword			= "Confirm New Password";
		protected internal const string Errors						= "Errors";
		protected internal const string Warnings					= "Warnings";
		protected internal const string All							= "All";
		protected internal const string Filter						= "Filter";
		protected internal const string FilterType					= "Filter by:";
		protected internal const string AllCaptionWithHyphen		= "-All-";
		protected internal const string ErrorDetails				= "Error Details";
		protected internal const string ErrorCode					= "Error Code:";
		protected internal const string Code						= "Code";
		protected internal const string RelatedObjectsLabel			= "Related objects:";
		protected internal const string ErrorCodeLabel				= "Error code:";
		protected internal const string ClickItemSeeDetails			= "Click on an error in the list to see its details.";
		protected internal const string Password					= "Password";
		/// <summary>
		/// Has no equally named key in CommonKey.
		/// </summary>
		protected internal const string Save						= "Save";
		protected internal const string Cancel						= "Cancel";
		protected internal const string Ok							= "OK";
		protected internal const string NoItemsToShow				= "There are no items to show.";
		protected internal const string SelectDate					= "SelectDate";
		protected internal const string SelectColor					= "Select Color";
        protected internal const string ShowAllErrors               = "Show All Errors";
		/// <summary>
		/// Caption and Url are lower case, unlike the other defaults.
		/// </summary>
		protected internal const string Caption						= "caption";
		protected internal const string Url							= "url";
		protected internal const string BackToTop					= "Back to top";
		protected internal const string Expand						= "Expand";
		protected internal const string Collapse					= "Collapse";
		protected internal const string Edit						= "Edit";
		protected internal const string EditDetailedText			= "Enter Edit Mode";
		protected internal const string Update						= "Update";
		protected internal const string UpdateDetailedText			= "Update and exit edit mode";
		protected internal const string CancelDetailedText			= "Cancel and exit edit mode";
		protected internal const string Retrieve					= "Retrieve";
		protected internal const string Information					= "Information";
		/// <summary>
		/// The caller supplies the page number, for example String.Format(JumpTo, 3) gives "Jump to
		/// page 3".
		/// </summary>
		protected internal const string JumpTo						= "Jump to page {0}";
		/// <summary>
		/// {0} is the number of results per page: with 20 this reads "Display previous 20 results".
		/// </summary>
		protected internal const string DisplayPrev					= "Display previous {0} results";
		protected internal const string DisplayNext					= "Display next {0} results";
		protected internal const string DisplayFirst				= "Display the first {0} results";
		protected internal const string DisplayLast					= "Display last {0} results";
		protected internal const string UpImage						= "Up";
		protected internal const string DownImage					= "Down";
		protected internal const string Days						= "days";
		protected internal const string Hours						= "hours";
		protected internal const string Minutes						= "minutes";
		protected internal const string Seconds						= "seconds";
		/// <summary>
		/// A layout pattern rather than a sentence: days, then hours, minutes and seconds separated
		/// by colons.
		/// </summary>
		protected internal const string RelativeTimeFormat			= "d hh:mm:ss";
		/// <summary>
		/// Public like its key, EvaluationReport in CommonKey.
		/// </summary>
		public const string EvaluationReport						= "Evaluation Report";
	}

	/// <summary>
	/// JalvoVan.Std.Web.UI.WebControls.Constants.Nls.ErrorKey
	/// <para>Error keys (NLS)</para>
	/// </summary>
	public class ErrorKey
	{
		// Namespace - ''
		protected const string NameSpace						= "";

		/// <summary>
		/// Each key pairs with the equally named format string in ErrorValue.
		/// </summary>
		protected internal const string MandatoryFieldWasNotFilled	= "LBLMANDATORYFIELDWASNOTFILLED";
		protected internal const string ValueOutOfRange				= "LBLVALUEOUTOFRANGE";
		protected internal const string ErrorInData					= "LBLERRORINDATA";
		protected internal const string ErrorNumericDataExpected	= "LBLERRORNUMERICDATAEXPECTED";
		/// <summary>
		/// Unlike the other error keys, the key string here has no LBL prefix and equals the member
		/// name.
		/// </summary>
		protected internal const string UnknownError				= "UnknownError";
		protected internal const string ErrorInPasswordLength		= "LBLERRORINPASSWORDLENGTH";
		/// <summary>
		/// The key string drops the "No" found in the member name, as does ErrorInNoLastPassword
		/// below; callers must use the member.
		/// </summary>
		protected internal const string ErrorInNoUserNameInPassword = "LBLERRORINUSERINPASSWORD";
		protected internal const string ErrorInNoLastPassword		= "LBLERRORINLASTPASSWORD";
		protected internal const string ErrorInConfirmationPassword	= "LBLERRORINCONFIRMATIONPASSWORD";
	}

	/// <summary>
	/// JalvoVan.Std.Web.UI.WebControls.Constants.Nls.ErrorValue
	/// <para>Error texts (NLS)</para>
	/// </summary>
	public class ErrorValue
	{
		/// <summary>
		/// {0} is the field's name, so String.Format with "Email" gives "Mandatory field Email was
		/// not filled.".
		/// </summary>
		protected internal const string MandatoryFieldWasNotFilled	= "Mandatory field {0} was not filled.";
		/// <summary>
		/// Takes three arguments in order: field, lower bound, upper bound;
		/// String.Format(ValueOutOfRange, "Age", 1, 120) gives "Value out of range for field Age -
		/// Value must be between 1 and 120.".
		/// </summary>
		protected internal const string ValueOutOfRange				= "Value out of range for field {0} - Value must be between {1} and {2}.";
		protected internal const string ErrorInData					= "Invalid data in field {0}.";
		protected internal const string ErrorNumericDataExpected	= "Invalid data in field {0}. Numeric data expected.";
		/// <summary>
		/// Has no placeholder, so it can be shown as is.
		/// </summary>
		protected internal const string UnknownError				= "Unknown error, please contact your system administrator.";
		/// <summary>
		/// {0} is the minimum length: with 8 the message ends "at least 8 characters.".
		/// </summary>
		protected internal const string ErrorInPasswordLength		= "Incorrect password length. Password must have at least {0} characters.";
		/// <summary>
		/// {0} receives the user name that the password must not contain.
		/// </summary>
		protected internal const string ErrorInNoUserNameInPassword = "Password can not contain the User Name - {0}.";
		/// <summary>
		/// ErrorInNoLastPassword and ErrorInConfirmationPassword take no arguments.
		/// </summary>
		protected internal const string ErrorInNoLastPassword		= "Password can not be equals to the last one.";
		protected internal const string ErrorInConfirmationPassword	= "Confirmation password incorrect.";
	}
}
