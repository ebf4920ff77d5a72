/*
 * Maps a file extension to a MIME type string through one static lookup. It falls back to a
 * generic binary type when the extension is null or not in the list.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	public class HttpMimeTypeService
	{
		
		/// <summary> Method getMimeType
		/// </summary>
		/// <param name="iType">
		/// </param>
		public static System.String getMimeType(System.String iType) {
			// This default is returned for a null or unlisted extension, such as "zip" or "png".
			System.String mimetype = "application/octet-stream";
			
			// Undefined type can create a windows dialog box in IE
			// since this is dangerous to use.
			if (iType != null) {
				// Lowercasing first makes the match case-insensitive, so "PDF" gives
				// application/pdf.
				iType = iType.ToLower();
				// Most extensions must match exactly, but xml and txt match by prefix, so "xmlx"
				// gives text/xml and "txt2" gives text/plain.
				if (iType.Equals("xls")) 
					mimetype = "application/vnd.ms-excel"; 
				
				else if (iType.Equals("ppt")) 
					mimetype = "application/vnd.ms-powerpoint"; 
				
				else if (iType.Equals("doc")) 
					mimetype = "application/msword"; 
				
				else if (iType.Equals("gif")) 
					mimetype = "image/gif"; 
				
				else if (iType.Equals("pdf")) 
					mimetype = "application/pdf"; 
				
				else if (iType.Equals("html")) 
					mimetype = "text/html"; 
				
				else if (iType.Equals("htm")) 
					mimetype = "text/html"; 
				
				else if (iType.Equals("mht")) 
					mimetype = "message/rfc822"; 
				
				else if (iType.Equals("tiff")) 
					mimetype = "image/tiff"; 
				
				else if (iType.Equals("tif")) 
					mimetype = "image/tiff"; 
				
				else if (iType.Equals("bmp")) 
					mimetype = "image/bmp"; 
				
				else if (iType.Equals("jpg")) 
					mimetype = "image/jpeg"; 
				
				else if (iType.StartsWith("xml", StringComparison.Ordinal)) 
					mimetype = "text/xml"; 
				
				else if (iType.StartsWith("txt", StringComparison.Ordinal)) 
					mimetype = "text/plain";
			}
			return mimetype;
		}
	}
}
