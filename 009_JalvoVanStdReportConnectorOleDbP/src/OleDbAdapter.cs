/*
 * Exposes a PLM data source to a native OLE DB provider through COM. Connect copies the connection
 * data and opens a user session. It then takes a schema exposer and a command runner, bound to
 * that session id, from the factories. The table, view and foreign key enumerators and the command
 * readers all read from these, so they need a successful Connect first. Tables walks the schema's
 * classes, ForeignKeys walks each class's reference attributes to classes in the schema, and each
 * ForeignKey walks the primary attributes of the referenced class.
 */
using System;
using System.Runtime.InteropServices;
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Schema;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.SessionManagement.Service.Client;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
	/// <summary>
	/// The managed side of the OLE DB provider: Connect opens a user session for the data source and
	/// takes its schema (classes as tables, saved queries as views, reference attributes as foreign
	/// keys) and command runner from the data provider factories.
	/// </summary>
	[ComVisible(true)]
	[Guid("A6C1E0E2-5B1F-4C41-9D55-3C0F7D6E2B10")]
	[ClassInterface(ClassInterfaceType.None)]
	public class OleDbAdapter : IOleDbAdapter
	{
		private readonly IAuthenticationFactory m_authenticationFactory;
		private readonly ISchemaExposerFactory m_schemaExposerFactory;
		private readonly IRunCommandFactory m_runCommandFactory;
		/// <summary>
		/// Set by a successful Connect; null before connecting and after Disconnect or a failed
		/// Connect.
		/// </summary>
		private string m_usid;
		private ISchemaExposer m_schemaExposer;
		private IRunCommand m_runCommand;

		/// <summary>As the native OLE DB provider creates it: the PLM user sessions and data provider.</summary>
		public OleDbAdapter() : this(new JalvoVanAuthenticationHelperFactory(), new JalvoVanDataProvider(), new JalvoVanDataProvider())
		{
		}

		public OleDbAdapter(IAuthenticationFactory authenticationFactory, ISchemaExposerFactory schemaExposerFactory, IRunCommandFactory runCommandFactory)
		{
			m_authenticationFactory = authenticationFactory;
			m_schemaExposerFactory = schemaExposerFactory;
			m_runCommandFactory = runCommandFactory;
		}

		/// <summary>
		/// False when the session cannot be opened (wrong user or password, unknown data base); the
		/// reason is logged.
		/// </summary>
		public bool Connect(ref IProviderConnectionData connectionData, ePrompt prompt)
		{
			DataSourceData data = new DataSourceData();
			data.UserName = connectionData.UserName;
			data.Password = connectionData.Password;
			data.DataBase = new DataBase();
			data.DataBase.DataBaseName = connectionData.DataBase.DataBaseName;
			data.DataBase.ReplicaIdName = connectionData.DataBase.ReplicaIdName;
			data.ServerMode = connectionData.ServerMode;
			data.MinDifferenceFromUTC = TimeZoneProvider.GetDifferenceInMinutes(connectionData.MinDifferenceFromUTC);
			try
			{
				// The protocol is stored in data before CreateAuthenticationData reads data and
				// before the session is created with it; the schema factory gets Init before it
				// builds the exposer.
				data.Protocol = m_authenticationFactory.GetProtocol(data);
				m_usid = Runtime.GetInstance().CreateUserSession(data.Protocol, m_authenticationFactory.CreateAuthenticationData(data));
				m_schemaExposerFactory.Init(data);
				m_schemaExposer = m_schemaExposerFactory.CreateSchemaExposer(m_usid);
				m_runCommand = m_runCommandFactory.CreateRunCommand(m_usid);
				return true;
			}
			catch (Exception e)
			{
				Logger.Log(LogTypes.Error, "Connect of {0} to {1} failed: {2}", data.UserName, data.DataBase.DataBaseName, e.Message);
				// Disconnect closes the session m_usid holds, if any, so a session opened before a
				// later step failed is not left open, and it clears all three fields.
				Disconnect();
				return false;
			}
		}

		public void Disconnect()
		{
			// A second call finds m_usid null and closes nothing.
			if (m_usid != null)
				Runtime.GetInstance().CloseUserSession(m_usid);
			m_usid = null;
			m_schemaExposer = null;
			m_runCommand = null;
		}

		public ITables GetTables()
		{
			// Tables reads the exposer's classes in its constructor, so this needs a connected
			// adapter.
			return new Tables(m_schemaExposer);
		}

		public ITables GetViews()
		{
			return new Views(m_schemaExposer);
		}

		public IForeignKeys GetForeignKeys()
		{
			return new ForeignKeys(m_schemaExposer);
		}

		public ISmartOleDataReader RunCommand(string sql)
		{
			// Needs a connected adapter, since m_runCommand is null before Connect and after
			// Disconnect.
			return new SmartOleDataReaderConvertor(m_runCommand.Run(sql));
		}

		/// <summary>Gives the columns of the command's result without its rows.</summary>
		public ISmartOleDataReader Prepare(string sql)
		{
			return new SmartOleDataReaderConvertor(m_runCommand.Describe(sql));
		}
	}

	/// <summary>A schema attribute as a provider attribute: the types map by name.</summary>
	internal class ProviderAttributeConvertor : IProviderAttribute
	{
		private readonly IAttribute m_attribute;

		public ProviderAttributeConvertor(IAttribute attribute)
		{
			m_attribute = attribute;
		}

		public string Name { get { return m_attribute.Name; } }
		public int Size { get { return m_attribute.Size; } }
		/// <summary>
		/// The schema type is mapped by its name to the provider enum member of the same name; a
		/// name the provider enum lacks makes Enum.Parse throw ArgumentException.
		/// </summary>
		public ProviderAttributeTypes Type { get { return (ProviderAttributeTypes)Enum.Parse(typeof(ProviderAttributeTypes), m_attribute.Type.ToString()); } }
		public bool IsPrimary { get { return m_attribute.IsPrimary; } }
	}

	/// <summary>The schema's classes as tables.</summary>
	[ComVisible(true)]
	[Guid("3D1F6C2A-7E4B-4F0C-8A9D-5B2E1C7F9A31")]
	public class Tables : ITables
	{
		private readonly ISchemaExposer m_schemaExposer;
		private IClassList m_classes;
		private int m_index;
		private ITable m_current;

		public Tables(ISchemaExposer schemaExposer)
		{
			m_schemaExposer = schemaExposer;
			Reset();
		}

		public void Reset()
		{
			// Reset takes the exposer's current class list again and puts the cursor before the
			// first class.
			m_classes = m_schemaExposer.Classes;
			m_index = -1;
			m_current = null;
		}

		public ITable Current { get { return m_current; } }

		public bool MoveNext()
		{
			// From -1 the first call reaches index 0; past the end false is returned and Current
			// keeps the last table.
			m_index++;
			if (m_classes.Count > m_index)
			{
				m_current = new Table(m_classes[m_index]);
				return true;
			}
			return false;
		}

		public string Prefix { get { return m_schemaExposer.ClassesPrefix; } }
	}

	internal class Table : ITable
	{
		private readonly IClass m_class;

		public Table(IClass schemaClass)
		{
			m_class = schemaClass;
		}

		public string TableName { get { return m_class.Name; } }
		public IAttributes Attributes { get { return new Attributes(m_class.Attributes); } }
	}

	/// <summary>
	/// One foreign key a reference attribute: from the referencing class's attribute to the
	/// primary attributes of the class it references.
	/// </summary>
	[ComVisible(true)]
	[Guid("8B0E4D7C-2F6A-4A3E-9C51-6D7A2E4B0F82")]
	public class ForeignKeys : IForeignKeys
	{
		private readonly ISchemaExposer m_schemaExposer;
		private int m_class;
		private int m_attribute;
		private IForeignKey m_current;

		public ForeignKeys(ISchemaExposer schemaExposer)
		{
			m_schemaExposer = schemaExposer;
			Reset();
		}

		public void Reset()
		{
			m_class = 0;
			m_attribute = -1;
			m_current = null;
		}

		public IForeignKey Current { get { return m_current; } }

		/// <summary>
		/// This is a resumable two-level walk: m_class is the class being scanned and m_attribute
		/// the last attribute looked at, so each call continues right after the key it returned.
		/// For class A with attributes [id, refB, name], the first call stops at (0, 1) and the
		/// next goes on from name. Finishing a class moves to the next one with m_attribute back at
		/// -1.
		/// </summary>
		public bool MoveNext()
		{
			// The class list is read anew on each call, not kept from Reset.
			IClassList classes = m_schemaExposer.Classes;
			for (; m_class < classes.Count; m_class++, m_attribute = -1)
			{
				IAttributeList attributes = classes[m_class].Attributes;
				while (++m_attribute < attributes.Count)
				{
					IReferenceToClassAttribute reference = attributes[m_attribute] as IReferenceToClassAttribute;
					// A reference to a class outside the schema's list gives no key.
					if (reference != null && classes.Contains(reference.ReferencedClassName))
					{
						// The referenced class is the primary side and the referencing class the
						// foreign side.
						m_current = new ForeignKey(classes[reference.ReferencedClassName], classes[m_class].Name, reference);
						return true;
					}
				}
			}
			return false;
		}

		public string Prefix { get { return m_schemaExposer.ClassesPrefix; } }
	}

	internal class ForeignKey : IForeignKey, IForeignKeyAttributes
	{
		private readonly IClass m_primaryClass;
		private readonly string m_foreignTableName;
		private readonly IAttribute m_reference;
		private int m_index = -1;
		private IForeignKeyRow m_current;

		public ForeignKey(IClass primaryClass, string foreignTableName, IAttribute reference)
		{
			m_primaryClass = primaryClass;
			m_foreignTableName = foreignTableName;
			m_reference = reference;
		}

		public string PrimaryTableName { get { return m_primaryClass.Name; } }
		public string ForeignTableName { get { return m_foreignTableName; } }
		/// <summary>
		/// The key is its own attribute list, so it shares one cursor with the enumeration of its
		/// rows.
		/// </summary>
		public IForeignKeyAttributes ForiegnKeyAttributes { get { return this; } }

		public IForeignKeyRow Current { get { return m_current; } }

		/// <summary>
		/// Gives one row per primary attribute of the referenced class, each paired with the same
		/// reference attribute, so a class with two primary attributes gives two rows.
		/// </summary>
		public bool MoveNext()
		{
			IAttributeList attributes = m_primaryClass.Attributes;
			while (++m_index < attributes.Count)
			{
				if (attributes[m_index].IsPrimary)
				{
					m_current = new ForeignKeyRow(new ProviderAttributeConvertor(attributes[m_index]), new ProviderAttributeConvertor(m_reference));
					return true;
				}
			}
			return false;
		}

		public void Reset()
		{
			m_index = -1;
			m_current = null;
		}
	}
}
