using System;
using org.w3c.dom;
using com.quavanex.xmlparser.xmlutils;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	/// Component dedicated to handling server response messages.
	/// It is used with ENOVTranslationServicesParser to create the XML String in a Stream format
	/// </summary>
	public class ENOVTranslationServerResponse
	{
		private Document doc;
		private Element root;

		/// <summary>
		/// The error codes a reply carries in its ErrorCode node (each code is its own name).
		/// </summary>
		public static System.String ERROR_BAD_REQUEST = "ERROR_BAD_REQUEST";
		public static System.String ERROR_UNKNOWN_REQUEST = "ERROR_UNKNOWN_REQUEST";
		public static System.String ERROR_EMPTY_REQUEST = "ERROR_EMPTY_REQUEST";
		public static System.String ERROR_NO_POST_REQUEST = "ERROR_NO_POST_REQUEST";
		public static System.String ERROR_INVALID_UID = "ERROR_INVALID_UID";
		public static System.String ERROR_BAD_XML = "ERROR_BAD_XML";
		public static System.String ERROR_NOTHING_TO_SEND = "ERROR_NOTHING_TO_SEND";
		public static System.String ERROR_NO_MODEL_NAME = "ERROR_NO_MODEL_NAME";
		public static System.String ERROR_NO_MODEL_EXTENSION = "ERROR_NO_MODEL_EXTENSION";
		public static System.String ERROR_INTERNAL = "ERROR_INTERNAL";
		public static System.String ERROR_CANNOT_CREATE_FILE = "ERROR_CANNOT_CREATE_FILE";
		public static System.String ERROR_NO_TESSELLATION_UID = "ERROR_NO_TESSELLATION_UID";
		public static System.String ERROR_FILE_NOT_FOUND = "ERROR_FILE_NOT_FOUND";
		public static System.String ERROR_NO_DATA_TO_TESSELLATE = "ERROR_NO_DATA_TO_TESSELLATE";
		public static System.String ERROR_NO_DTU = "ERROR_NO_DTU";
		public static System.String ERROR_NO_DTU_MATCH_SOURCE = "ERROR_NO_DTU_MATCH_SOURCE";
		public static System.String ERROR_NO_DTU_MATCH_OS = "ERROR_NO_DTU_MATCH_OS";
		public static System.String ERROR_NO_DTU_MATCH_FORMAT_OS = "ERROR_NO_DTU_MATCH_FORMAT_OS";
		public static System.String ERROR_DIFFERENT_OS_REQS = "ERROR_DIFFERENT_OS_REQS";
		public static System.String ERROR_TESSELLATION_FAILED_WITH_CODE = "ERROR_TESSELLATION_FAILED_WITH_CODE";
		public static System.String ERROR_TESSELLATION_FAILED_NO_CODE = "ERROR_TESSELLATION_FAILED_NO_CODE";
		public static System.String ERROR_TESSELLATION_NULL = "ERROR_TESSELLATION_NULL";
		public static System.String ERROR_TESSELLATION_EMPTY = "ERROR_TESSELLATION_EMPTY";
		public static System.String ERROR_TESSELLATION_IO = "ERROR_TESSELLATION_IO";
		public static System.String ERROR_TESSELLATION_DECODING = "ERROR_TESSELLATION_DECODING";
		public static System.String ERROR_TESSELLATION_NO_SHEET = "ERROR_TESSELLATION_NO_SHEET";
		public static System.String ERROR_TESSELLATION_TIMEOUT = "ERROR_TESSELLATION_TIMEOUT";
		public static System.String ERROR_NO_DTU_MULTICAD = "ERROR_NO_DTU_MULTICAD";
		public static System.String ERROR_DOWNLOAD_FAILED = "ERROR_DOWNLOAD_FAILED";
		public static System.String ERROR_NO_DOWNLOAD_URL = "ERROR_NO_DOWNLOAD_URL";
		public static System.String ERROR_NO_TEMP_DIR = "ERROR_NO_TEMP_DIR";
		public static System.String ERROR_TESSELLATION_FAILED_NO_CONNECTION = "ERROR_TESSELLATION_FAILED_NO_CONNECTION";
		public static System.String ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY = "ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY";
		public static System.String ERROR_UNKNOWN_DEFINITION_TYPE = "ERROR_UNKNOWN_DEFINITION_TYPE";

		/// <summary>
		/// Generic constructor. Will initialize the doc variable to avoid empty objects
		/// </summary>
		public ENOVTranslationServerResponse()
		{
			//create an empty document
			XMLServices xtools = new XMLServices();
			doc = xtools.createDocumentImpl();
			root = doc.createElement("Translate");
			root.setAttribute("type", "response");
			doc.appendChild(root);
		}

		/// <summary>
		/// Add an error report to the resulting XML with the given errorCode as string and the
		/// additionnalInfo as text value for the node.
		/// </summary>
		/// <param name="errorCode">the errorCode associated to this error</param>
		/// <param name="additionalInfo">the additionalInfo</param>
		public virtual void addError(System.String errorCode, System.String additionalInfo)
		{
			Element d = doc.createElement("Data");
			d.setAttribute("status", "error");
			if (errorCode != null)
			{
				Element error = doc.createElement("ErrorCode");
				Text codeText = doc.createTextNode(errorCode);
				error.appendChild(codeText);
				// Whitespace-only info is dropped; Info is only added when an error code is
				// present.
				if (additionalInfo != null && additionalInfo.Trim().Length > 0)
				{
					Element info = doc.createElement("Info");
					Text infoText = doc.createTextNode(additionalInfo);
					info.appendChild(infoText);
					// Info is appended before ErrorCode, so readers that expect a fixed child
					// order will see Info first.
					d.appendChild(info);
				}
				d.appendChild(error);
			}
			// The Data node is always appended, even with no code, so hasAnyMessage becomes true.
			root.appendChild(d);
		}
		/// Convenience method
		public virtual void addError(System.String errorCode)
		{
			addError(errorCode, null);
		}

		/// <summary>
		/// Add a URL report to the resulting XML with the given URL as Text value of the Node.
		/// (The Node is given the status "URL" too)
		/// </summary>
		/// <param name="URL">the URL to add</param>
		public virtual void addURL(System.String URL)
		{
			Element d = doc.createElement("Data");
			d.setAttribute("status", "URL");
			if (URL != null)
			{
				Text urlText = doc.createTextNode(URL);
				d.appendChild(urlText);
			}
			root.appendChild(d);
		}

		/// <summary>
		/// Adds the message data in the document. Will be useful if the client
		/// has to show only the last message, not the result of a translation
		/// (for instance, the configuration case)
		/// </summary>
		/// <param name="message">the message</param>
		public virtual void addData(System.String message)
		{
			Element d = doc.createElement("Data");
			d.setAttribute("status", "OK");
			d.setAttribute("type", "single");
			if (message != null)
			{
				Text messageText = doc.createTextNode(message);
				d.appendChild(messageText);
			}
			this.root.appendChild(d);
		}

		/// <summary>
		/// Adds a set of sheets to the end of the document
		/// </summary>
		/// <param name="sheets">an Hashtable that contains the names of the sheets as keys and their values as data to be associated.</param>
		/// <param name="masterSheet">the name of the master sheet. Must be the same as one of the keys of sheets</param>
		public virtual void addMultiSheet(java.util.Hashtable sheets, System.String masterSheet)
		{
			// With no sheets, nothing is appended, so the reply may hold no Data node at all.
			if (sheets == null || sheets.size() == 0)
				return;
			Element d = doc.createElement("Data");
			d.setAttribute("status", "OK");
			d.setAttribute("type", "multisheet");
			// The master name is not checked against the sheet keys.
			if (masterSheet != null)
			{
				Element ms = doc.createElement("MasterSheet");
				d.appendChild(ms);
				Text m = doc.createTextNode(masterSheet);
				ms.appendChild(m);
			}
			java.util.Enumeration keys = sheets.keys();
			System.String curS;
			while (keys.hasMoreElements())
			{
				curS = (System.String) keys.nextElement();
				//creating the content and setting it as an attribute
				Element curE = doc.createElement("Sheet");
				curE.setAttribute("name", curS);
				d.appendChild(curE);
				//changing the content into something readable / printable
				Text curT = doc.createTextNode((System.String) sheets.get(curS));
				curE.appendChild(curT);
			}
			root.appendChild(d);
		}

		/// <summary>
		/// Adds a MustDelete node telling whether the data must be removed at the end of the run
		/// </summary>
		/// <param name="mustDelete">does this file must be deleted at the end of the run</param>
		public virtual void addMustDelete(bool mustDelete)
		{
			Element mDelete = doc.createElement("MustDelete");
			java.lang.Boolean myb = new java.lang.Boolean(mustDelete);
			Text t1 = doc.createTextNode(myb.ToString());
			mDelete.appendChild(t1);
			root.appendChild(mDelete);
		}

		public virtual void addConversionType(System.String conversionType)
		{
			Element convType = doc.createElement("ConversionType");
			// A null conversion type is passed straight to createTextNode; unlike addNode, nothing
			// is checked first.
			Text t1 = doc.createTextNode(conversionType);
			convType.appendChild(t1);
			root.appendChild(convType);
		}

		public virtual void addMatrix(System.String matrix)
		{
			Element matrixElement = doc.createElement("Matrix");
			Text t1 = doc.createTextNode(matrix);
			matrixElement.appendChild(t1);
			root.appendChild(matrixElement);
		}
		public virtual void addIsASM(bool isASM)
		{
			Element asmElement = doc.createElement("IsAssembly");
			java.lang.Boolean myb = new java.lang.Boolean(isASM);
			Text t1 = doc.createTextNode(myb.ToString());
			asmElement.appendChild(t1);
			root.appendChild(asmElement);
		}

		/// <returns>true if the document holds at least one Data node</returns>
		public virtual bool hasAnyMessage()
		{
			// Only Data elements count, so MustDelete, Matrix or ConversionType nodes alone do not
			// make a message.
			NodeList nl = root.getElementsByTagName("Data");
			if (nl == null || nl.getLength() == 0)
				return false;
			return true;
		}

		/// <summary>
		/// Convenience method
		/// </summary>
		/// <returns>true if the document element of doc is null. false otherwise</returns>
		public virtual bool isEmpty()
		{
			// The constructor always appends a root, so this is false for any instance built
			// through it.
			if (doc.getDocumentElement() == null)
				return true;
			return false;
		}

		/// <returns>the XML representation of this document as a String</returns>
		public override System.String ToString()
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			XMLWriter writer = new XMLWriter(baos);
			writer.print(doc);
			return baos.ToString();
		}
	}
}
