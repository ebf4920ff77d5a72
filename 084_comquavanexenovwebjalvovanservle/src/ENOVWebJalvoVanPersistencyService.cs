/*
 * Stores, fetches, declares and searches documents on a remote HTTP side. Each operation builds
 * its own ENOVWebJalvoVanRequestService, names an action, sets parameters and calls request. Every
 * operation that makes a request treats a status code other than 0 as failure and raises
 * ENOVWebJalvoVanException. The same method catches it and rethrows a WECException with a fixed
 * code: 10 for upload, 20 for load, 30 for declare and query. On success the reply is read through
 * readLine: one line holding an ID or Base64 data, or, for a query, a list of UID strings. Each
 * step is also traced to standard error.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBregistry/wec/interfaces/WECPersistencyIF;")]
	public class ENOVWebJalvoVanPersistencyService:com.quavanex.PPRNBregistry.wec.interfaces.WECPersistencyIF
	{
		public ENOVWebJalvoVanPersistencyService():base()
		{
			System.Console.Error.WriteLine("JalvoVan - ENOVWebJalvoVanPersistencyService");
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual com.quavanex.PPRNBbase.uid.PortalUID uploadDoc(com.quavanex.catjsystem.CATSession iSession, System.String iName, System.String iType, sbyte[] iData)
		{
			try
			{
				// The type that is sent and stored in the UID is iType cut at its first dot, so
				// "part.v2" becomes "part". A type with no dot is kept whole.
				System.String pType = iType;
				int point = com.ms.vjsharp.lang.StringImpl.indexOf(pType, '.');
				if (point != - 1)
					pType = com.ms.vjsharp.lang.StringImpl.substring(pType, 0, point);
				
				System.Console.Error.WriteLine("$$$ uploadDoc $$$");
				System.Console.Error.WriteLine(new System.Text.StringBuilder("   iName : ").Append(iName).ToString());
				System.Console.Error.WriteLine(new System.Text.StringBuilder(new System.Text.StringBuilder("   iType : ").Append(iType).ToString()).Append(" -> ").Append(pType).ToString());
				// The raw bytes are turned into a string in full just for this log line.
				System.Console.Error.WriteLine(new System.Text.StringBuilder("   iData : ").Append(com.ms.vjsharp.lang.StringImpl.createString(iData)).ToString());
				
				
				ENOVWebJalvoVanRequestService saveRequestService = new ENOVWebJalvoVanRequestService("save");
				
				saveRequestService.setRequestParam("type", pType);
				
				// The payload is Base64-encoded before it goes to request, and loadDoc decodes its
				// reply the same way, so document bytes round-trip unchanged.
				int statusCode = saveRequestService.request(com.quavanex.catjsystem.catjsysso.CATBase64Utils.encode(iData));
				
				System.Console.Error.WriteLine(new System.Text.StringBuilder("-> StatusCode : ").Append(statusCode).ToString());
				
				if (statusCode != 0)
					throw new ENOVWebJalvoVanException("save error");
				
				// The first reply line is taken as the ID the remote side gave the new document.
				System.String iId = saveRequestService.readLine();
				System.Console.Error.WriteLine(new System.Text.StringBuilder("-> Result :").Append(iId).ToString());
				
				
				// The UID pairs that ID with the shortened type under adapter "JalvoVan" and
				// environment "HttpIntegration", the same pair ENOVWebJalvoVanTranslateService
				// accepts.
				return com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("JalvoVan", "HttpIntegration", iId, pType);
			}
			catch (ENOVWebJalvoVanException ex)
			{
				// Only the local failure exception is mapped to code 10; any other exception from
				// the request passes through unchanged.
				throw new com.quavanex.PPRNBregistry.wec.WECException(10);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual System.SByte[] loadDoc(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUID)
		{
			System.Console.Error.WriteLine("$$$ loadDoc $$$");
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iUID : ").Append(iUID).ToString());
			
			try
			{
				ENOVWebJalvoVanRequestService loadRequestService = new ENOVWebJalvoVanRequestService("load");
				
				// The UID's ID and type are sent as separate parameters, matching the two parts
				// uploadDoc put into the UID.
				loadRequestService.setRequestParam("id", iUID.getID());
				loadRequestService.setRequestParam("type", iUID.getType());
				
				int statusCode = loadRequestService.request();
				System.Console.Error.WriteLine(new System.Text.StringBuilder("-> StatusCode : ").Append(statusCode).ToString());
				
				if (statusCode != 0)
					throw new ENOVWebJalvoVanException("load error");
				
				System.String resultLine = loadRequestService.readLine();
				
				// The first reply line must hold the whole document as Base64; it is decoded back
				// into the bytes uploadDoc encoded.
				return com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(resultLine);
			}
			catch (ENOVWebJalvoVanException ex)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(20);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual void  removeDoc(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUID)
		{
			// Only logs the UID; no request is sent to the remote side.
			System.Console.Error.WriteLine("JalvoVan - removeDoc : ");
			System.Console.Error.WriteLine(new System.Text.StringBuilder("  iUID : ").Append(iUID).ToString());
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual void  declareDoc(com.quavanex.catjsystem.CATSession iSession, System.String iName, com.quavanex.PPRNBbase.uid.PortalUID iUID, System.String[] iMeta)
		{
			// Exactly one meta entry is required. A null array or any other count fails with code
			// 30 before anything is logged or sent.
			if (iMeta == null || iMeta.Length != 1)
				throw new com.quavanex.PPRNBregistry.wec.WECException(30);
			
			System.Console.Error.WriteLine("$$$ declareDoc $$$");
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iName : ").Append(iName).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iUID : ").Append(iUID).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iMeta[0] : ").Append(iMeta[0]).ToString());
			
			// The meta entry is parsed as a UID string, and only its ID part is sent as "meta".
			com.quavanex.PPRNBbase.uid.PortalUID uidMeta = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iMeta[0]);
			try
			{
				ENOVWebJalvoVanRequestService declareRequestService = new ENOVWebJalvoVanRequestService("declare");
				
				declareRequestService.setRequestParam("name", iName);
				// Unlike loadDoc, this sends the full string form of iUID as "id", not just its ID
				// part, and sends its type separately.
				declareRequestService.setRequestParam("id", iUID.ToString());
				declareRequestService.setRequestParam("meta", uidMeta.getID());
				declareRequestService.setRequestParam("type", iUID.getType());
				
				int statusCode = declareRequestService.request();
				System.Console.Error.WriteLine(new System.Text.StringBuilder("-> StatusCode : ").Append(statusCode).ToString());
				
				if (statusCode != 0)
					throw new ENOVWebJalvoVanException("declare error");
			}
			catch (ENOVWebJalvoVanException ex)
			{
				throw new com.quavanex.PPRNBregistry.wec.WECException(30);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBregistry/wec/WECException;")]
		public virtual com.quavanex.PPRNBbase.uid.PortalUID[] queryDoc(com.quavanex.catjsystem.CATSession iSession, System.String[] iMeta, System.String iType, int iSearchType)
		{
			// Same rule as declareDoc: exactly one meta entry, otherwise code 30.
			if (iMeta == null || iMeta.Length != 1)
				throw new com.quavanex.PPRNBregistry.wec.WECException(30);
			
			System.Console.Error.WriteLine("$$$ queryDoc $$$");
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iMeta[0] : ").Append(iMeta[0]).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("   iType : ").Append(iType).ToString());
			
			
			com.quavanex.PPRNBbase.uid.PortalUID uidMeta = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iMeta[0]);
			try
			{
				ENOVWebJalvoVanRequestService queryRequestService = new ENOVWebJalvoVanRequestService("query");
				
				queryRequestService.setRequestParam("meta", uidMeta.getID());
				queryRequestService.setRequestParam("type", iType);
				int statusCode = queryRequestService.request();
				System.Console.Error.WriteLine(new System.Text.StringBuilder("-> StatusCode : ").Append(statusCode).ToString());
				
				if (statusCode != 0)
					throw new ENOVWebJalvoVanException("declare error");
				
				
				// Reply lines are collected until readLine returns null or an empty line, and each
				// line must be a full UID string. For example, three lines give a three-element
				// array.
				java.util.Vector resultV = new java.util.Vector(8);
				System.String line = queryRequestService.readLine();
				while (line != null && com.ms.vjsharp.lang.StringImpl.length(line) > 0)
				{
					System.Console.Error.WriteLine(new System.Text.StringBuilder("-> ").Append(line).ToString());
					resultV.addElement(line);
					line = queryRequestService.readLine();
				}
				
				// No matches returns null rather than an empty array, so callers must check for
				// null.
				if (resultV.size() == 0)
					return null;
				
				com.quavanex.PPRNBbase.uid.PortalUID[] result = new com.quavanex.PPRNBbase.uid.PortalUID[resultV.size()];
				for (int i = 0; i < resultV.size(); i++)
					result[i] = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID((System.String) resultV.elementAt(i));
				
				return result;
			}
			catch (ENOVWebJalvoVanException ex)
			{
				// Failures map to code 30, the same code as declareDoc and the meta checks, so the
				// code alone does not tell them apart.
				throw new com.quavanex.PPRNBregistry.wec.WECException(30);
			}
		}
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
