/*
 * Holds one adapter's settings as an XML tree. The root has "Setting" children, placed directly
 * under it or inside "SettingsGroup" children, and each one carries name, value and default
 * attributes. The loadSettingAdapter overloads fill in the current session and a new CATSetting
 * when these are not given, and all of them end in the four-argument overload with false.
 * saveSettingAdapter likewise builds a CATSetting and passes true. Reads and writes go through
 * findParam, which looks up a Setting by name two levels deep. getValue falls back from value to
 * default, and setValue adds a hidden Setting at the root when no Setting matches.
 */
using System;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.server;
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using System.Collections;
    public partial class PPRSettingAdapter
	{
		private const string COMPONENT_NAME = "PPRNBRegistry";

		private const string SETTING_REPO_NAME = "PPRNavigator";
		private string _name;

		/// <summary>
		/// This is the root of the settings tree; every lookup and edit works on it in place, and
		/// getSettingsLayout hands out this same node rather than a copy.
		/// </summary>
		private CATXMLNode _adapterNode;

		private PPRSettingAdapter(string name, CATXMLNode node)
		{
			_name = name;
			_adapterNode = node;
		}
		
		/// <exception cref="com.quavanex.PPRNBbase.exception.CATPPRAccessError">CATPPRAccessError</exception>
		public static PPRSettingAdapter loadSettingAdapter(string adapterID)
		{
			return PPRSettingAdapter.loadSettingAdapter(CATSession.getCurrentSession(), adapterID);
		}

		/// <exception cref="com.quavanex.PPRNBbase.exception.CATPPRAccessError">CATPPRAccessError</exception>
		public static PPRSettingAdapter loadSettingAdapter(string adapterID, CATSetting settings)
		{
			return PPRSettingAdapter.loadSettingAdapter(CATSession.getCurrentSession(), adapterID, settings);
		}

		/// <exception cref="com.quavanex.PPRNBbase.exception.CATPPRAccessError">CATPPRAccessError</exception>
		public static PPRSettingAdapter loadSettingAdapter(CATSession session, string adapterID)
		{
			bool get = true;
			// The CATSetting is built from the session's environment, so callers that have no
			// CATSetting still reach the full overload.
			CATSetting settingCtrl = new CATSetting((session.getEnv()), get);
			return PPRSettingAdapter.loadSettingAdapter(session, adapterID, settingCtrl);
		}

		/// <exception cref="com.quavanex.PPRNBbase.exception.CATPPRAccessError">CATPPRAccessError</exception>
		public static PPRSettingAdapter loadSettingAdapter(CATSession session, string adapterID, CATSetting settings)
		{
			return PPRSettingAdapter.loadSettingAdapter(session, adapterID, settings, false);
		}

		/// <exception cref="com.quavanex.PPRNBbase.exception.CATPPRAccessError">CATPPRAccessError</exception>
		public virtual void saveSettingAdapter(CATSession session)
		{
			bool get = true;
			CATSetting settingCtrl = new CATSetting((session.getEnv()), get);
			this.saveSettingAdapter(session, settingCtrl, true);
		}

		private static CATPPRNavServer getPPRNavServer(CATSession iSession)
		{
			if (iSession != null)
			{
				// Returns null when there is no session; otherwise it returns the server
				// registered as "CATPPRNavigator" for the session's environment, cast to
				// CATPPRNavServer.
				return (CATPPRNavServer)CATServerManager.getServer(iSession.getEnv(), "CATPPRNavigator");
			}
			else
			{
				return null;
			}
		}

		private static CATXMLNode getDefaultSettingAdapter(CATSession iSession, string iAdapterID)
		{
			CATXMLNode xmlNode = null;
			
			CATPPRNavServer s = getPPRNavServer(iSession);
			if (s != null && (iAdapterID != null))
			{
				// The server's layout for this adapter is re-tagged "SettingsValues", which gives
				// it the same root tag as the node from createEmptySetting.
				xmlNode = s.getSettingsLayout(iSession, iAdapterID);
				if (xmlNode != null)
					((CATXmlDefaultNode)xmlNode).setTag("SettingsValues");
			}
			// A missing server, a null id or no layout all fall back to an empty "SettingsValues"
			// node, so the result is never null.
			if (xmlNode == null)
				xmlNode = createEmptySetting();
			
			
			return xmlNode;
		}
		
		private static CATXMLNode createEmptySetting()
		{
			return new CATXmlDefaultNode("SettingsValues");
		}
		
		private CATXMLNode findParam(String paramName)
		{
			if (_adapterNode == null || paramName == null)
				return null;

			// Only two levels are searched: Settings directly under the root and Settings inside a
			// SettingsGroup. The first name match in document order is returned, and a Setting
			// nested any deeper is not found.
			java.util.Enumeration xmlNodes = ((CATXmlDefaultNode)_adapterNode).getChildren();
			while (xmlNodes.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode)xmlNodes.nextElement();
				if ("Setting".Equals(((CATXmlDefaultNode)child).getTag()) && paramName.Equals(((CATXmlDefaultNode)child).getAttributeValue("name")))
					return child;
				else if ("SettingsGroup".Equals(((CATXmlDefaultNode)child).getTag()))
				{                    
					java.util.Enumeration xmlNodes2 = ((CATXmlDefaultNode)child).getChildren();
					while (xmlNodes2.hasMoreElements())
					{
						CATXMLNode child2 = (CATXMLNode)xmlNodes2.nextElement();
						if ("Setting".Equals(((CATXmlDefaultNode)child2).getTag()) && paramName.Equals(((CATXmlDefaultNode)child2).getAttributeValue("name")))
							return child2;
					}
				}
			}
			
			return null;
		}
		
		public virtual string getName()
		{
			return _name;
		}

		public virtual CATXMLNode getSettingsLayout()
		{
			return _adapterNode;
		}

		public virtual void setValue(String attributeName, String value)
		{
			// An existing Setting, whether at the top level or in a group, keeps its place, and
			// only its value attribute changes.
			CATXMLNode attrNode = this.findParam(attributeName);
			if (attrNode != null)
				attrNode.setAttr("value", value);
			else
			{
				// With no match, the new Setting is appended directly under the root and marked
				// hidden; for example, setValue("Port", "8080") on an empty tree adds a Setting
				// with name="Port", value="8080" and visibility="hidden".
				attrNode = new CATXmlDefaultNode("Setting");
				attrNode.setAttr("name", attributeName);
				attrNode.setAttr("value", value);
				attrNode.setAttr("visibility", "hidden");
				((CATXmlDefaultNode)_adapterNode).addChild((CATXmlDefaultNode)attrNode);
			}
		}
		
		public virtual String getValue(String attributeName)
		{
			String val = null;

			CATXMLNode attrNode = this.findParam(attributeName);
			if (attrNode != null)
			{
				// value takes precedence over default: a Setting with default="80" and no value
				// returns "80" until setValue writes a value.
				val = ((CATXmlDefaultNode)attrNode).getAttributeValue("value");
				if (val == null)
					val = ((CATXmlDefaultNode)attrNode).getAttributeValue("default");
			}
			return val;
		}
		
		public virtual String getDefaultValue(String attributeName)
		{
			String val = null;

			CATXMLNode attrNode = this.findParam(attributeName);
			if (attrNode != null)
				val = ((CATXmlDefaultNode)attrNode).getAttributeValue("default");
				
			return val;
		}

		/**
		 Return the list of parameters 
		 @return  the list of parameters (name1=value1|name2=value2,...)
		 @deprecated use getValue
		    */
		[Obsolete]
		public virtual String getParameters()
		{
			return getValue("Parameters");
		}

		public virtual String getParameterValue(String parameterName)
		{
			return getValue(parameterName);
		}

		/**
		 @deprecated
		 */
		[Obsolete]
		public virtual int getParameterCount()
		{
			java.util.Enumeration xmlNodes = ((CATXmlDefaultNode)_adapterNode).getChildren();
			int count = 0;
			while (xmlNodes.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode)xmlNodes.nextElement();
				String name = ((CATXmlDefaultNode)child).getAttributeValue("name");
				// Counts Settings at both levels, leaving out the names OS, Port, Server,
				// WebService and InitStep. C# string != compares contents, not references.
				if ("Setting".Equals(((CATXmlDefaultNode)child).getTag()) && "OS"!= name && "Port" != name && "Server" != name && "WebService"!= name && "InitStep"!= name)
					count++;
				else if ("SettingsGroup".Equals(((CATXmlDefaultNode)child).getTag()))
				{
					java.util.Enumeration xmlNodes2 = ((CATXmlDefaultNode)child).getChildren();
					while (xmlNodes2.hasMoreElements())
					{
						CATXMLNode child2 = (CATXMLNode)xmlNodes2.nextElement();
						name = ((CATXmlDefaultNode)child2).getAttributeValue("name");
						if ("Setting".Equals(((CATXmlDefaultNode)child2).getTag()) && "OS"!= name && "Port" != name && "Server" != name && "WebService"!= name && "InitStep"!= name)
							count++;
					}
				}
			}
			
			return count;
		}

		/**
		 @deprecated
		 */
		[Obsolete]
		public virtual string[] getParameterNameList()
		{
			java.util.Enumeration xmlNodes = ((CATXmlDefaultNode)_adapterNode).getChildren();
			ArrayList v = new ArrayList();
			
			while (xmlNodes.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode)xmlNodes.nextElement();
				String name = ((CATXmlDefaultNode)child).getAttributeValue("name");
				// Uses the same filter as getParameterCount, so for the same tree the array has as
				// many entries as that count, in document order.
				if ("Setting".Equals(((CATXmlDefaultNode)child).getTag()) && "OS" != name && "Port"!= name && "Server"!= name  && "WebService"!= name && "InitStep"!= name)
					v.Add(name);
				else if ("SettingsGroup".Equals(((CATXmlDefaultNode)child).getTag()))
				{
					java.util.Enumeration xmlNodes2 = ((CATXmlDefaultNode)child).getChildren();
					while (xmlNodes2.hasMoreElements())
					{
						CATXMLNode child2 = (CATXMLNode)xmlNodes2.nextElement();
						name = ((CATXmlDefaultNode)child2).getAttributeValue("name");
						if ("Setting".Equals(((CATXmlDefaultNode)child2).getTag()) && "OS" != name && "Port"!= name && "Server" != name && "WebService"!= name && "InitStep"!= name)
							v.Add(name);
					}
				}
			}
			
			// ToArray with typeof(string) yields a string[], and a tree with no matching Settings
			// gives an empty array.
			return (String[])v.ToArray(typeof(string));
		}

		public virtual String getOS()
		{
			return getValue("OS");
		}

		public virtual String getPort()
		{
			return getValue("Port");
		}

		public virtual String getServer()
		{
			return getValue("Server");
		}

		/**
		 @deprecated
		 */
		[Obsolete]
		public virtual void setParameters(String parameters)
		{
			// Each pair from extractParameters goes through setValue, so existing names are
			// updated and new ones become hidden root Settings; a null table changes nothing.
			java.util.Hashtable parameterTable = ParametersServices.extractParameters(parameters);
			if (parameterTable != null)
			{
				java.util.Enumeration iter = parameterTable.keys();
				while (iter.hasMoreElements())
				{
					String name = (String)iter.nextElement();
					setValue(name, (String)parameterTable.get(name));
				}
			}
		}

		public virtual void setOS(String os)
		{
			setValue("OS", os);
		}

		public virtual void setPort(String port)
		{
			setValue("Port", port);
		}

		public virtual void setServer(String server)
		{
			setValue("Server", server);
		}
		
		public virtual String dumpSettings(String separator)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			if (_adapterNode != null)
			{
				java.util.Enumeration xmlNodes = ((CATXmlDefaultNode)_adapterNode).getChildren();				
				while (xmlNodes.hasMoreElements())
				{
					CATXMLNode child = (CATXMLNode)xmlNodes.nextElement();
					String name = ((CATXmlDefaultNode)child).getAttributeValue("name");
					// Each named Setting becomes [name]=[value=[v],default=[d]] followed by the
					// separator, with any missing part written as "null". For example,
					// name="Port", value="80" and separator ";" give
					// "[Port]=[value=[80],default=[null]];". Unlike the count, this includes every
					// name, and an absent tree gives "".
					if ("Setting".Equals(((CATXmlDefaultNode)child).getTag()) && name != null)
						buffer.Append( "[" + name + "]=[value=[" + (((CATXmlDefaultNode)child).getAttributeValue("value") ?? "null") +
						               "],default=[" + (((CATXmlDefaultNode)child).getAttributeValue("default") ?? "null") + "]]" + (separator ?? "null"));
					else if ("SettingsGroup".Equals(((CATXmlDefaultNode)child).getTag()))
					{
						java.util.Enumeration xmlNodes2 = ((CATXmlDefaultNode)child).getChildren();
						while (xmlNodes2.hasMoreElements())
						{
							CATXMLNode child2 = (CATXMLNode)xmlNodes2.nextElement();
							name = ((CATXmlDefaultNode)child2).getAttributeValue("name");
							if ("Setting".Equals(((CATXmlDefaultNode)child2).getTag()) && name != null)
								buffer.Append("[" + name + "]=[value=[" + (((CATXmlDefaultNode)child2).getAttributeValue("value") ?? "null") +
								              "],default=[" + (((CATXmlDefaultNode)child2).getAttributeValue("default") ?? "null") + "]]" + (separator ?? "null"));
						}
					}
				}
			}
			return buffer.ToString();
		}

		/**
		 * Clones the current adapter settings, which may then be modified.
		 */
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone copies fields shallowly, so _adapterNode is replaced below to
			// give the copy its own tree; edits to the copy then leave the original unchanged.
			PPRSettingAdapter copy = (PPRSettingAdapter)base.MemberwiseClone();
			// The settings node is copied through its XML text, as it is saved and loaded.
			copy._adapterNode = CATXMLNode.createNode(new java.io.StringReader(new CATXmlApplication().getXml(_adapterNode, false)));
			return copy;
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // End of Class PPRSettingAdapter	
}
