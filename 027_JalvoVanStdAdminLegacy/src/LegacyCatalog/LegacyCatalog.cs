/*
 * Reads an XML catalog of legacy admin applets and turns each Applet entry into an
 * ILegacyAppletInformation. XmlSerializer maps the LegacyApplets root to nested Applets groups,
 * each with an Assembly attribute, child groups and Applet entries. An Applet's attributes and
 * Property list are copied into the loader's private LegacyAppletInformation. Subclasses of
 * LegacyAppletsLoader implement Load and can call GetLegacyInformation, which creates the tool
 * once to read its settings, resolves the icon through a MonikerFactory keyed by URI scheme, and
 * releases a COM tool at the end. Any failure there yields null rather than an exception.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;

using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Legacy.Interfaces;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
	/// <summary>
	/// Root element of the catalog; its single Applets child holds the tree of groups and applets.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class LegacyApplets
	{
		Applets applets;

		public Applets Applets
		{
			get
			{
				return this.applets;
			}
			set
			{
				this.applets = value;
			}
		}
	}

	/// <summary>
	/// A group of applets with an Assembly attribute. Applets elements can nest inside each other
	/// to any depth, and either array can be null when the group has no such child elements.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class Applets
	{
		Applets[] applets;
		Applet[] applet;
		string assembly;

		[System.Xml.Serialization.XmlElementAttribute("Applets")]
		public Applets[] AppletsItems
		{
			get
			{
				return this.applets;
			}
			set
			{
				this.applets = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Applet")]
		public Applet[] Applet
		{
			get
			{
				return this.applet;
			}
			set
			{
				this.applet = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Assembly
		{
			get
			{
				return this.assembly;
			}
			set
			{
				this.assembly = value;
			}
		}
	}

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class Applet
	{
		string uri;
		string name;
		string icon;
		string logo;
		string description;
		string id;
		string apartmentState;
		int category;
		AppletProperty[] properties;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Uri
		{
			get
			{
				return this.uri;
			}
			set
			{
				this.uri = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// An absent Category attribute leaves the default value 0.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Category
		{
			get
			{
				return this.category;
			}
			set
			{
				this.category = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Icon
		{
			get
			{
				return this.icon;
			}
			set
			{
				this.icon = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Logo
		{
			get
			{
				return this.logo;
			}
			set
			{
				this.logo = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Apartment
		{
			get
			{
				return this.apartmentState;
			}
			set
			{
				this.apartmentState = value;
			}
		}

		/// <summary>
		/// Serialized as a Properties element holding Property children, each with Name and Value
		/// attributes.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Property", IsNullable = false)]
		public AppletProperty[] Properties
		{
			get
			{
				return this.properties;
			}
			set
			{
				this.properties = value;
			}
		}
	}

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class AppletProperty
	{
		string name;

		string value;
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}

	/// <summary>
	/// Maps a URI scheme (the moniker) to an activator that builds a T from the rest of the URI.
	/// </summary>
	internal class MonikerFactory<T> where T : class
	{
		Dictionary<string, IMonikerActivator<T>> dictionary;

		public
			MonikerFactory()
		{
			this.dictionary = new Dictionary<string, IMonikerActivator<T>>();
		}

		public T Create(string uri)
		{
			Match m = Regex.Match(uri, @"(?<Key>[^:]*)://(?<Value>.*)");
			string key = m.Groups["Key"].Value;
			string value = m.Groups["Value"].Value;

			if (dictionary.ContainsKey(key))
			{
				return dictionary[key].Create(value);
			}
			throw new Exception(string.Format("moniker '{0}' not registered", key));
		}
		/// <summary>
		/// Returns defaultValue when the URI is malformed or unregistered, when the activator
		/// throws, or when the activator returns null.
		/// </summary>
		public T Create(string uri, T defaultValue)
		{
			try
			{
				T result = Create(uri);
				if (result == null)
				{
					result = defaultValue;
				}
				return result;
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Registering the same moniker again replaces the earlier activator. Each registration
		/// keeps one instance of I, which serves every Create call for that moniker.
		/// </summary>
		public void Register<I>(string moniker) where I : IMonikerActivator<T>, new()
		{
			this.dictionary[moniker] = new I();
		}

	}

	internal abstract class LegacyAppletsLoader : ILegacyAppletsLoader
	{
		WorkItem workItem;
		MonikerFactory<Icon> iconFactory;

		public abstract IEnumerable<IAdminApplet> Load(Applets applets);

		/// <summary>
		/// the WorkItem instance.
		/// </summary>
		[Dependency]
		public WorkItem WorkItem
		{
			get { return workItem; }
			set { workItem = value; }
		}

		/// <summary>
		/// LegacySettings starts with AdminPrivilegeRequired false, so a tool that leaves it unset
		/// is treated as needing no admin rights.
		/// </summary>
		private bool GetAdminPrivilegeRequired(ILegacyTool legacyTool)
		{
			LegacySettings legacySettings = new LegacySettings();
			legacyTool.GetLegacySettings(legacySettings);
			return legacySettings.AdminPrivilegeRequired;
		}

		/// <summary>
		/// The tool is created here only to read its settings and is never shown. Returns null when
		/// the created tool is null or when any step throws, for example a duplicate property name
		/// in the catalog entry.
		/// </summary>
		protected ILegacyAppletInformation GetLegacyInformation(Applet applet, Type type)
		{
			try
			{
				LegacyAppletInformation legacyInformation = new LegacyAppletInformation(applet);

				ILegacyTool legacyTool = AppletActivator.Create(legacyInformation, type);
				try
				{
					if (legacyTool == null) return null;
					bool adminPrivilegeRequired = GetAdminPrivilegeRequired(legacyTool);
					legacyInformation.AdminPrivilegeRequired = adminPrivilegeRequired;
					// An absent, unregistered or unreadable icon URI falls back to the standard
					// application icon.
					legacyInformation.Icon = iconFactory.Create(applet.Icon, SystemIcons.Application);

					return legacyInformation;
				}
				finally
				{
					// Runs both on return and on exception, so a temporary COM instance is
					// released before the method returns. Managed tools are not disposed here.
					if (type.IsCOMObject)
						System.Runtime.InteropServices.Marshal.ReleaseComObject(legacyTool);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The icon factory must exist before GetLegacyInformation runs. "res" loads icons embedded
		/// in this assembly and "file" loads icons from disk.
		/// </summary>
		protected LegacyAppletsLoader()
		{
			iconFactory = new MonikerFactory<Icon>();
			iconFactory.Register<ResourceIcon>("res");
			iconFactory.Register<FileIcon>("file");
		}

		class LegacyAppletInformation : ILegacyAppletInformation
		{
			string name;
			string description;
			string id;
			string apartmentState;
			Image logo;
			Icon icon;
			int category;
			bool adminPrivilegeRequired;

			/// <summary>
			/// Custom properties, keyed by name. Dictionary.Add throws on a repeated or null name,
			/// which aborts the constructor.
			/// </summary>
			Dictionary<string, string> properties;

			/// <summary>
			/// A missing file or a null path gives a 1x1 bitmap, so Logo is not null after
			/// construction.
			/// </summary>
			private void SetLogo(string fileName)
			{
				if (File.Exists(fileName))
					logo = Image.FromFile(fileName);
				else
					logo = new Bitmap(1, 1);
			}
			private void SetDescription(Applet applet)
			{
				description = string.IsNullOrEmpty(applet.Description) ? string.Empty : applet.Description;
			}

			public LegacyAppletInformation(Applet applet)
			{
				this.properties = new Dictionary<string, string>();

				this.name = applet.Name;
				this.id = applet.ID;
				category = applet.Category;
				apartmentState = applet.Apartment;
				if (applet.Properties != null)
				{
					foreach (var customProperty in applet.Properties)
						properties.Add(customProperty.Name, customProperty.Value);
				}
				SetLogo(applet.Logo);
				SetDescription(applet);
			}
			#region ILegacyAppletInformation Members

			public string AppletID
			{
				get
				{
					return this.id;
				}
			}
			public string Name
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}

			public int Category
			{
				get
				{
					return this.category;
				}
				set
				{
					this.category = value;
				}
			}

			public Image Logo
			{
				get
				{
					return this.logo;
				}
				set
				{
					this.logo = value;
				}
			}

			public Icon Icon
			{
				get
				{
					return this.icon;
				}
				set
				{
					this.icon = value;
				}
			}

			public bool AdminPrivilegeRequired
			{
				get
				{
					return this.adminPrivilegeRequired;
				}
				set
				{
					this.adminPrivilegeRequired = value;
				}
			}


			/// <summary>
			/// An unknown name throws KeyNotFoundException; Properties lists the names that are
			/// valid here.
			/// </summary>
			public string this[string name]
			{
				get
				{
					return this.properties[name];
				}
			}

			public string Description
			{
				get
				{
					return this.description;
				}
				set
				{
					this.description = value;
				}
			}

			public string Apartment
			{
				get
				{
					return apartmentState;
				}
				set
				{
					apartmentState = value;
				}
			}

			/// <summary>
			/// Builds a new array on each call, so changing the returned array does not affect the
			/// stored properties.
			/// </summary>
			public string[] Properties
			{
				get
				{
					List<string> props = new List<string>(this.properties.Keys);
					return props.ToArray();
				}
			}

			#endregion

		}

		class LegacySettings : ILegacySettings
		{
			bool adminPrivilegeRequired;

			#region ILegacySettings Members

			public bool AdminPrivilegeRequired
			{
				get
				{
					return adminPrivilegeRequired;
				}
				set
				{
					adminPrivilegeRequired = value;
				}
			}

			#endregion
		}

		class FileIcon : IMonikerActivator<Icon>
		{
			#region IMonikerActivator<Icon> Members

			/// <summary>
			/// A missing file returns null, which MonikerFactory.Create(uri, defaultValue) then
			/// replaces with its default.
			/// </summary>
			public Icon Create(string value)
			{
				if (!File.Exists(value)) return null;
				return new Icon(value);
			}

			#endregion
		}

		/// <summary>
		/// Resolves the res moniker from the manifest resources of the executing assembly.
		/// </summary>
		class ResourceIcon : IMonikerActivator<Icon>
		{
			#region IMonikerActivator<Icon> Members

			public Icon Create(string value)
			{
				// Example: "a.ico" becomes the resource "JalvoVan.Std.Admin.Legacy.Icons.a.ico". A
				// missing resource makes Icon throw, and the factory then returns its default.
				value = "JalvoVan.Std.Admin.Legacy.Icons." + value;
				using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(value))
				{
					return new Icon(s);
				}
			}

			#endregion
		}

	}
}
