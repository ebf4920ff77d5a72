/*
 * Turns an XML document into gateway raw objects held in a COM object store. Read scans for the
 * element named by GlobalConstants.BomRootELName and hands it to ReadFromRoot, which reads each
 * child element as one object via ReadObject. ReadObject makes an object from the element name and
 * copies XML attributes as value attributes. It reads wrapper child elements as reference
 * attributes by recursing into the single element each one wraps. Each reader owns one store,
 * created in its constructor.
 */
using System;
using System.IO;
using System.Xml;
using JalvoVan.Std.Gateway.Constants;
using JalvoVan.Std.Gateway.Infrastructure;
using System.Globalization;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces;

namespace JalvoVan.Std.Gateway.XmlUtilities
{
	/// <summary>
	/// Summary description for GatewayObjectsReader.
	/// </summary>
	public class GatewayObjectsReader
	{
		ISmGatewayRawObjectsStore m_GatewayRawObjectsStore;
		private MiniEventLog m_eventLog;
		private CultureInfo m_CultureInfo;
		public GatewayObjectsReader()
		{
			m_CultureInfo = new CultureInfo("en-US");
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");
            m_GatewayRawObjectsStore = (new JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore.SmGatewayObjectsStoreClass() as ISmGatewayRawObjectsStore);
		}

		/// <summary>
		/// Read a single object
		/// </summary>
		/// <param name="root"></param>
		/// <returns></returns>
		ISmGatewayObjectRaw ReadObject(XmlTextReader root)
		{
			ISmGatewayObjectRaw objGatewayObject ;
			ISmGatewayAttributesRaw objGatewayAttributes;
			string strRefAttrName;
			ISmGatewayObjectRaw objGatewayRefObject;
			
			try
			{
				// This plain Exception is not a BaseGatewayException, so it passes the catch below
				// and reaches the caller.
				if(root.NodeType != XmlNodeType.Element)
					throw new Exception(string.Format(m_CultureInfo,"Error reading object: Wrong node type {0} (Element expected)", root.NodeType.ToString()));

				objGatewayObject = m_GatewayRawObjectsStore.NewGatewayObject(root.Name);
				objGatewayAttributes = objGatewayObject.Attributes; 
				// Captured before moving onto the attributes, because IsEmptyElement is false
				// while the reader sits on an attribute node.
				bool bIsEmptyElement = root.IsEmptyElement;

				//Read object's attributes
				if(root.HasAttributes)
				{
					while(root.MoveToNextAttribute())
					{
						objGatewayAttributes.AddWithValue(root.Name, root.Value);
					}
				}

				if(bIsEmptyElement)
					return objGatewayObject;

				//Read object's containing elements
				while(root.Read() && root.NodeType != XmlNodeType.EndElement)
				{
					switch(root.NodeType)
					{
						case XmlNodeType.Element :

							// The reference name is the text after the first dot, so a wrapper
							// named Part.Owner gives Owner. A name with no dot gives IndexOf -1,
							// so the whole name is kept.
							strRefAttrName = root.Name.Substring(root.Name.IndexOf(".") + 1);
							root.Read();
							if(root.NodeType == XmlNodeType.Element)
							{
								objGatewayRefObject = ReadObject(root);
								objGatewayAttributes.AddWithReference(strRefAttrName,objGatewayRefObject);
								// Steps from the inner object's end onto the wrapper's end tag, so
								// each wrapper must hold exactly one element and nothing else.
								root.Read();
							}
							else
							{
								throw new Exception(string.Format(m_CultureInfo,"Error reading reference attribute: Wrong node type {0} (Element expected)", root.NodeType.ToString()));
							}
							break;
						default:
							throw new Exception(string.Format(m_CultureInfo,"Error reading objects' attributes: Wrong node type {0} (Element expected)", root.NodeType.ToString()));
					}
				}

				return objGatewayObject;
			}
			catch(BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}
			return null;

		}//Function end -----> ReadObject

		/// <summary>
		/// Read multiple objects from root
		/// </summary>
		/// <param name="root"></param>
		/// <returns></returns>
		ISmGatewayRawObjects ReadFromRoot(XmlTextReader root)
		{
			ISmGatewayRawObjects objGatewayObjects;
			ISmGatewayObjectRaw objGatewayObject;

			try
			{
				objGatewayObjects = m_GatewayRawObjectsStore.Objects as ISmGatewayRawObjects;
				// Reads the root's children until its end tag; each child must be an element or
				// ReadObject throws.
				while(root.Read() && root.NodeType != XmlNodeType.EndElement)
				{
					objGatewayObject = ReadObject(root);
					objGatewayObjects.AddNew(objGatewayObject);	
				}

				return objGatewayObjects;
			}
			catch(BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}
			return null;

		}//Function end -----> ReadFromRoot

		public ISmGatewayRawObjects Read(string xmlSource)
		{
			try
			{
				ISmGatewayRawObjects objGatewayObjects = null;
				XmlTextReader root = null;

				root = new XmlTextReader(new StringReader(xmlSource));
				// Whitespace nodes are dropped so that indentation does not trip the strict
				// node-type checks in ReadObject. A null resolver stops external resources from
				// being fetched.
				root.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
				root.XmlResolver = null;

				while(root.Read())
				{
					if(root.NodeType == XmlNodeType.Element && root.Name == GlobalConstants.BomRootELName)
					{
						// If several elements carry the root name, each is read and the last
						// result is returned; with none, the result is null.
						objGatewayObjects = ReadFromRoot(root);
					}
				}

				return objGatewayObjects;
			}
			catch(BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}
			return null;
		}
	}//Class end

}//Namespace end
