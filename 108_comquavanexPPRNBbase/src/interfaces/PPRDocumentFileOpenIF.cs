namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using uid;

	/// <summary>
	/// This interface will allow to open document files.
	/// A File is returned according to the input PortalUID and mimeType.
	/// </summary>
	public interface PPRDocumentFileOpenIF
	{

		/*
        * The PortalUID that identifies id of the document should be provided.
        * May be the format which the caller is interested so.
        * The  format of the UID is Document specific.
        * 
        * The method will either :
        * true : in this case container uses getURL to invoke the file from backgroud processing
        * false : in this case file will be extracted using getStream with the specific mimeType
        */
		public bool useURL(com.quavanex.catjsystem.CATSession iSession, PortalUID iUid);
		/*
        * returns the URL of the  document
        * The  format of the UID is Document specific.
        */
		public String getDocumentURL(com.quavanex.catjsystem.CATSession iSession, PortalUID iUid);
		/*
        * The PortalUID that identifies id of the document should be provided.
        * May be the format which the caller is interested so.
        * the document is retrieved in accordance to the mimeType
        * The result is a byte array.
        * 
        * The  format of the UID is Document specific.
        */
		public sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession, PortalUID iUid, String iMimeType);
	}
}
