/*
 * Exception carrying a message and a type string; the type stays readable and replaceable after
 * construction through getType and setType.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.quavanex.enovtranslationservices.exceptions
{
	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	/// <summary>
	/// Request error carrying a type string alongside the message; the static fields are the type
	/// values, each the reply's error code.
	/// </summary>
	public class ResponseException:java.lang.Exception
	{
		/// <summary>
		/// Never checked against the constants below, so any string, including null, is accepted
		/// here and through setType.
		/// </summary>
		private System.String type;

		/// <summary>
		/// Each constant holds the string value of the ENOVTranslationServerResponse field it is
		/// initialized from, so Equals on type matches those codes directly.
		/// </summary>
		public static readonly System.String NULL_UID = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_TESSELLATION_UID;
		/// <summary>
		/// Same code as NULL_CONV_TYPE, so a caller reading only the type cannot tell a missing
		/// session from a missing conversion type.
		/// </summary>
		public static readonly System.String NULL_SESSION = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_INTERNAL;
		public static readonly System.String NULL_REQUEST = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_EMPTY_REQUEST;
		public static readonly System.String NULL_CONV_TYPE = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_INTERNAL;
		public static readonly System.String UNKNOWN_DEF_TYPE = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_UNKNOWN_DEFINITION_TYPE;
		/// <summary>
		/// Same code as NO_DTU, so comparing types cannot separate invalid command servers from the
		/// NO_DTU case.
		/// </summary>
		public static readonly System.String INVALID_COMMAND_SERVERS = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU;
		public static readonly System.String NO_DTU = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU;
		public static readonly System.String NO_DTU_MATCH_OS = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_OS;
		public static readonly System.String NO_DTU_MATCH_FORMAT_OS = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_FORMAT_OS;
		public static readonly System.String DIFFERENT_OS_REQS = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_DIFFERENT_OS_REQS;
		public static readonly System.String NO_DTU_MATCH_SOURCE = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_SOURCE;
		public static readonly System.String NO_DTU_MULTICAD = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse.ERROR_NO_DTU_MULTICAD;

		#region Methods
		public ResponseException(System.String message, System.String type) : 
						base(message)
		{
			this.type = type;
		}

		public virtual System.String getType()
		{
			return type;
		}

		public virtual void  setType(System.String type)
		{
			this.type = type;
		}
		#endregion
	}
	#endregion
}
