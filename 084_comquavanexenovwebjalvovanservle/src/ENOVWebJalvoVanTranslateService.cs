/*
 * Turns a JalvoVan UID into an XML description built around a URL that the remote side returns for
 * the UID's ID. The remote call is an ENOVWebJalvoVanRequestService with action "UUIDToHTTP".
 * Every failure reaches the caller as a TranslateServiceException.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/ITranslateService;")]
	public class ENOVWebJalvoVanTranslateService:com.quavanex.PPRNBbase.interfaces.ITranslateService
	{
		
		#region ITranslateService Membres
		
		public virtual System.String getName()
		{
			return "ENOVWebJalvoVanTranslateService";
		}
		
		public virtual int getVersion()
		{
			return 0;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/TranslateServiceException;")]
		public virtual System.String translate(com.quavanex.PPRNBbase.uid.PortalUID uid)
		{
			// Nickname is the parameter ENOVWebJalvoVanUIDGen adds to the UIDs it creates. It is
			// read before the adapter and environment check.
			System.String nickname = ((System.String) uid.extractParameters().get("Nickname"));
			
			// Only UIDs with adapter "JalvoVan" and environment "HttpIntegration", as made by
			// uploadDoc and the UID generator, are translated; any other UID throws.
			if (com.ms.vjsharp.lang.StringImpl.equals(uid.getAdapter(), "JalvoVan") && com.ms.vjsharp.lang.StringImpl.equals(uid.getEnvironment(), "HttpIntegration"))
			{
				
				ENOVWebJalvoVanRequestService aService = new ENOVWebJalvoVanRequestService("UUIDToHTTP");
				// Only the ID part of the UID is sent, as "uuid".
				aService.setRequestParam("uuid", uid.getID());
				try
				{
					
					// The status code is logged and checked; the first reply line is used as
					// the link only on success.
					int statusCode = aService.request();
					System.Console.Error.WriteLine(new System.Text.StringBuilder("statuscode : ").Append(statusCode).ToString());
					if (statusCode != 0)
					{
						throw new com.quavanex.PPRNBbase.exception.TranslateServiceException(new System.Text.StringBuilder("Translation failed, status : ").Append(statusCode).ToString());
					}
					
					System.String url = aService.readLine();
					System.Console.Error.WriteLine(new System.Text.StringBuilder("Line : ").Append(url).ToString());
					
					// The XML is built from the nickname, the full UID string and its type. The
					// returned line is passed to initWithDefTypeUrl before getXMLStream produces
					// the result.
					com.quavanex.PPRNBbase.utils.UIDTranslateUtils01 utils = new com.quavanex.PPRNBbase.utils.UIDTranslateUtils01(nickname, uid.ToString(), uid.getType());
					utils.initWithDefTypeUrl(url);
					
					return utils.getXMLStream();
				}
				catch (ENOVWebJalvoVanException e)
				{
					// A failed request keeps its message but changes type, so callers only ever
					// see TranslateServiceException.
					throw new com.quavanex.PPRNBbase.exception.TranslateServiceException(e.getMessage());
				}
			}
			
			throw new com.quavanex.PPRNBbase.exception.TranslateServiceException(new System.Text.StringBuilder("Unexpected UID : ").Append(uid).ToString());
		}
		#endregion
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
