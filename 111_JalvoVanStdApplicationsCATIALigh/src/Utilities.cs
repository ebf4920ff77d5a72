using System.Web;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Web;
using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmartSW3CATV4;

namespace JalvoVan.Std.Applications.CATIALightIntegration
{
	/// <summary>
	/// Helper methods of the CATIALight Integration.
	/// </summary>
	public class Utilities
	{
		#region Public Methods

		
		#region Nls Methods

		/// <summary>
		/// Gets the desired translated message from the NLS table.
		/// The message will be validated to Html ready message.
		/// </summary>
		/// <param name="key">
		/// The key for this message in the NLS table.
		/// </param>
		/// <param name="defaultValue">
		/// The default message.
		/// </param>
		/// <returns>
		/// The required translated message.
		/// </returns>
		public static string GetTranslatedMessageToHtml(string key, string defaultValue)
		{
			// A key missing from the CATIALight NLS namespace falls back to the given default
			// text.
			string translatedMessage = NlsUtility.GetTranslatedMessage(Constants.Nls.Namespaces.CATIALightNamespace, 
																	   key,
																	   defaultValue);
			// The text is HTML-decoded, not encoded, so any entities stored in the NLS table come
			// back as plain characters.
			return HttpContext.Current.Server.HtmlDecode(translatedMessage);
		}

		/// <summary>
		/// Gets the desired translated message from the NLS table by formatting the given message
		/// with the given arguments.
		/// The message will be validated to Html ready message.
		/// </summary>
		/// <param name="key">
		/// The key for this message in the NLS table.
		/// </param>
		/// <param name="defaultValue">
		/// The default message.
		/// </param>
		/// <param name="args">
		/// The args needed to create the message
		/// </param>
		/// <returns>
		/// The required translated message.
		/// </returns>
		public static string GetTranslatedFormatMessageToHtml(string key, string defaultValue, params object[] args)
		{
			// The arguments are applied to the translated format, so the placeholders in the NLS
			// text must match the number of arguments passed.
			string translatedMessage = NlsUtility.GetTranslatedFormatMessage(Constants.Nls.Namespaces.CATIALightNamespace, 
															 				 key,
															 				 defaultValue,
                                                             				 args);

			// Decoded the same way as the unformatted variant.
			return HttpContext.Current.Server.HtmlDecode(translatedMessage);
		}

		#endregion

		#region CATIA Methods

        /// <summary>
        /// Returns true only when the object's creator id equals the current user id; a null object
        /// or missing headers give false.
        /// </summary>
        internal static bool CreatedByTheSameUser(ISmObject smObject,int currentUserId)
        {
            // -1 is the fallback when no creator id is read, so it never equals a real user id
            // unless the caller passes -1.
            int userId = -1;
            if ((smObject != null) && (smObject.Data.Headers != null))
            {
                // The creator attribute is read straight from the loaded data when it is already
                // present, avoiding a refresh.
                if (smObject.Data.Headers.HeaderExists("USER_OBJECT_ID"))
                {
                    userId = smObject.Data.get_ValueAsInteger("USER_OBJECT_ID");
                }
                else
                {
                    // When the attribute was not loaded, it is added and the object is refreshed
                    // so the value becomes readable; this costs a round trip to the server.
                    smObject.AddAttributes("USER_OBJECT_ID");
                    smObject.Refresh();
                    userId = smObject.Data.get_ValueAsInteger("USER_OBJECT_ID");
                }
                // A plain integer comparison: objects created by another user, or with no creator,
                // yield false.
                if (currentUserId == userId)
                {
                    return true;
                }
            }


            return false;
        }

		#endregion CATIA Methods
		#endregion // Public Methods
	}
}
