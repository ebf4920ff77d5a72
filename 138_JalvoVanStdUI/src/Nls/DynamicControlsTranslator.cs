using System;
using System.Windows.Forms;
using System.ComponentModel;
using JalvoVan.Std.Nls;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;

namespace JalvoVan.Std.UI.Nls
{
	// ReSharper disable once InconsistentNaming
	/// <summary>
	/// Translator of dynamically created controls
	/// </summary>
	public sealed class DynamicControlsTranslator : IDynamicControlsTranslator
	{
		/// <summary>
		/// Starts empty; the NlsNamespaces getter inserts the standard controls namespace on first
		/// read, so a fresh translator always looks up at least that one namespace.
		/// </summary>
		private StringCollection nlsNamespaces = new StringCollection();
		private static string defaultLanguageId = "en";
		/// <summary>
		/// Both provider tables are static and synchronized, so a registration affects every
		/// instance in the process and may run from any thread.
		/// </summary>
		private static Hashtable extenderTranslationProviders = Hashtable.Synchronized(new Hashtable(10));
		private static Hashtable extenderTranslationExportProviders = Hashtable.Synchronized(new Hashtable(10));
		/// <summary>
		/// Runs once per process before first use, so the built-in providers exist before any
		/// caller registers its own; a later registration for the same type replaces the built-in
		/// one.
		/// </summary>
		static DynamicControlsTranslator()
		{
			RegisterSimpleTranslationProviders();
		}

		/// <summary>
		/// Specifies the namespaces of Nls.xml that will be used for translation
		/// </summary>
		[Description("Specifies the namespaces of Nls.xml that will be used for translation")]
		public StringCollection NlsNamespaces
		{
			// Reading this property edits the underlying collection in place: it drops repeated
			// standard or blank entries and inserts the standard namespace at index 0 when none is
			// present.
			get { return TranslationUtils.CompensateNlsNamespaces(this.nlsNamespaces); }
		}

		/// <summary>
		/// Translates dynamically created controls tree and all its child controls
		/// </summary>
		/// <param name="parent">control that will be translated</param>
		public void Translate(Control parent)
		{
			// A new translator is built per call, so a DefaultLanguageId change applies from the
			// next Translate call and never to one already running.
			ExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
			ITranslationProvider translationProvider = this.FindTranslationProvider(parent.GetType());
			// A control with no Name has no message ID, so it is skipped, and so are all its
			// children, because the traversal sits inside this check.
			if (translationProvider != null && parent.Name != null && parent.Name.Length > 0)
			{
				// Message IDs are upper-cased names, so "okButton" looks up "OKBUTTON.Caption".
				translationProvider.Translate(parent, translator, parent.Name.ToUpper());

				if (translationProvider.IsTraverseChildControlsEnabled(parent))
				{
					this.TranslateWindowsControls(parent, translator);
				}
			}

			// Components such as menus are reached through the parent's site container, not
			// through Controls; a control with no site has a null Container and this returns at
			// once.
			this.TranslateWindowsComponents(parent.Container, translator);
		}

		private void TranslateWindowsComponents(IContainer parent, ExtenderTranslator translator)
		{
			if (parent == null || parent.Components == null || parent.Components.Count == 0)
			{
				return;
			}

			foreach (Component ctrl in parent.Components)
			{
				Type ctrlType = ctrl.GetType();
				ITranslationProvider translationProvider = this.FindTranslationProvider(ctrlType);
				// Components without a site have no name to build a message ID from, so they are
				// not translated.
				if (translationProvider != null && ctrl.Site != null && ctrl.Site.Name != null && ctrl.Site.Name.Length > 0)
				{
					translationProvider.Translate(ctrl, translator, ctrl.Site.Name.ToUpper());
				}

				// Traversal here does not require a name, but it dereferences Site, so a provider
				// that allows traversal must only be met by sited components.
				if (translationProvider != null && translationProvider.IsTraverseChildControlsEnabled(ctrl))
				{
					this.TranslateWindowsComponents(ctrl.Site.Container, translator);
				}
			}
		}

		private void TranslateWindowsControls(Control parent, ExtenderTranslator translator)
		{
			if (parent == null || parent.Controls == null || parent.Controls.Count == 0)
			{
				return;
			}

			foreach (Control ctrl in parent.Controls)
			{
				// Each child is looked up by its own runtime type; because Control is registered,
				// every control finds a provider through its base chain.
				ITranslationProvider translationProvider = this.FindTranslationProvider(ctrl.GetType());
				if (translationProvider != null && ctrl.Name != null && ctrl.Name.Length > 0)
				{
					translationProvider.Translate(ctrl, translator, ctrl.Name.ToUpper());
					if (translationProvider.IsTraverseChildControlsEnabled(ctrl))
					{
						this.TranslateWindowsControls(ctrl, translator);
					}
				}
			}
		}

		private ITranslationProvider FindTranslationProvider(Type type)
		{
			ITranslationProvider ctrlProvider = (ITranslationProvider)extenderTranslationProviders[type];
			if (ctrlProvider != null)
			{
				return ctrlProvider;
			}

			// Walks the base chain so a subclass uses the nearest registered ancestor's provider;
			// it stops at object, whose BaseType is null.
			if (type.BaseType == type || type.BaseType == null)
			{
				return null;
			}
			return this.FindTranslationProvider(type.BaseType);
		}

		/// <summary>
		/// Represents the default language identifier that can be used for
		/// all the extenders that do not have specified language id.
		/// </summary>
		public static string DefaultLanguageId
		{
			get
			{
				return defaultLanguageId;
			}
			set
			{
				defaultLanguageId = value;
			}
		}

		/// <summary>
		/// Initializes the default language identifier that can be used for
		/// all the extenders that do not have specified language id.
		/// </summary>
		public static void InitializeDefaultLanguage(string LanguageId)
		{
			DefaultLanguageId = LanguageId;
		}

		/// <summary>
		/// Registers specified translation provider for the passed type.
		/// </summary>
		/// <param name="controlType"><see cref="Type"/> that controls will be created at the application runtime.</param>
		/// <param name="translationProvider"><see cref="ITranslationProvider"/> interface that will be called to translate the compatible <paramref name="controlType"/>.</param>
		public static void RegisterTranslationProvider(Type controlType, ITranslationProvider translationProvider)
		{
			// Assigning by indexer replaces any earlier provider for the same type instead of
			// throwing on a duplicate.
			extenderTranslationProviders[controlType] = translationProvider;
		}

		/// <summary>
		/// Registers specified export translation provider for the passed type.
		/// </summary>
		/// <param name="controlType"><see cref="Type"/> that controls will be created at the application runtime.</param>
		/// <param name="translationExportProvider"><see cref="ITranslationExportProvider"/> interface that will be called to export translations of <paramref name="controlType"/>.</param>
		public static void RegisterTranslationExportProvider(Type controlType, ITranslationExportProvider translationExportProvider)
		{
			extenderTranslationExportProviders[controlType] = translationExportProvider;
		}

		/// <summary>
		/// Exports all the dynamically created controls to xml file which can be used as template for nls translation
		/// </summary>
		/// <param name="parent">control that will be searched for translation.</param>
		/// <param name="fileName">name of the file of the exported NLS.</param>
		[Description("Exports all the controls list to xml file which can be used as template for nls translation")]
		public void ExportControlsToFile(Control parent, string fileName)
		{
			ArrayList controlList = new ArrayList();
			IExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
			ITranslationExportProvider translationExportProvider = this.FindTranslationExportProvider(parent.GetType());
			// The root is exported first so its items come before its children's in the file.
			this.PrepareControlExport(parent, translator, controlList, translationExportProvider);
			this.PrepareControlExportList(parent, translator, controlList);

			// An empty file name still walks the tree but writes nothing; a null name is not empty
			// and reaches the FileStream constructor.
			if (fileName != string.Empty)
			{
				// FileMode.Create truncates an existing file, so each export fully replaces the
				// previous template.
				using (FileStream fl = new FileStream(fileName, FileMode.Create))
				{
					var namespaces = new StringBuilder();
					// write the file
					foreach (string ns in this.NlsNamespaces)
					{
						// Each namespace is followed by "; ", so ["a", "b"] gives "a; b; " in the
						// namespace element.
						namespaces.Append(ns);
						namespaces.Append("; ");
					}

					Byte[] buffer = Encoding.UTF8.GetBytes(string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nls xmlns=\"http://www.jalvovan.com/dev/ns/NLS/1.0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.jalvovan.com/dev/ns/NLS/1.0 http://www.jalvovan.com/dev/schema/NLS/messages/1.0/messages.xsd\">\n<info>\n\t<language>en</language>\n\t<translation>std</translation>\n\t<namespace>{0}</namespace>\n\t<version>1.0</version>\n</info>\n<items>\n", namespaces));
					fl.Write(buffer, 0, buffer.Length);

					for (int i = 0; i < controlList.Count; i++)
					{
						buffer = Encoding.UTF8.GetBytes(controlList[i].ToString());
						fl.Write(buffer, 0, buffer.Length);
					}
					buffer = Encoding.UTF8.GetBytes("</items>\n</nls>");
					fl.Write(buffer, 0, buffer.Length);
				}
			}
		}

		private void PrepareControlExportList(Control parent, IExtenderTranslator translator, ArrayList controlsList)
		{
			ITranslationExportProvider translationExportProvider = this.FindTranslationExportProvider(parent.GetType());
			// Children are visited only when the parent's own type has an export provider that
			// allows traversal.
			if (translationExportProvider != null && translationExportProvider.IsTraverseChildControlsEnabled(parent))
			{
				foreach (Control ctrl in parent.Controls)
				{
					translationExportProvider = this.FindTranslationExportProvider(ctrl.GetType());
					if (translationExportProvider != null)
					{
						this.PrepareControlExport(ctrl, translator, controlsList, translationExportProvider);
						// Recursing only when there are children avoids a provider lookup for leaf
						// controls.
						if (ctrl.Controls != null && ctrl.Controls.Count > 0)
						{
							this.PrepareControlExportList(ctrl, translator, controlsList);
						}
					}
				}
			}
		}

		private void PrepareControlExport(Control ctrl, IExtenderTranslator translator, ArrayList controlsList, ITranslationExportProvider translationExportProvider)
		{
			if (translationExportProvider != null && ctrl.Name != null && ctrl.Name.Length > 0)
			{
				ExportTranslations exports = translationExportProvider.GetExportTranslations(ctrl, translator, ctrl.Name.ToUpper());
				for (int i = 0; i < exports.Count; i++)
				{
					string messageId = exports.Keys[i];
					string messageValue = exports[messageId];
					// The message text is HTML-encoded so that characters like < or & in a caption
					// cannot break the XML; the ID is written as is.
					controlsList.Add("\t<item ID=\"" + messageId + "\">\n\t\t<messageText>" + HttpUtility.HtmlEncode(messageValue) + "</messageText>\n\t</item>\n");
				}
			}
		}

		private ITranslationExportProvider FindTranslationExportProvider(Type type)
		{
			ITranslationExportProvider ctrlExporter = (ITranslationExportProvider)extenderTranslationExportProviders[type];
			if (ctrlExporter != null)
			{
				return ctrlExporter;
			}

			// Same base-chain search as FindTranslationProvider, but over the export table.
			if (type.BaseType == type || type.BaseType == null)
			{
				return null;
			}
			return this.FindTranslationExportProvider(type.BaseType);
		}

		private static void RegisterSimpleTranslationProviders()
		{
			// One stateless instance serves every type in both tables.
			var defaultExporter = new JalvoVanSimpleExtenderTranslationProvider();
			RegisterTranslationProvider(typeof(Button), defaultExporter);
			RegisterTranslationProvider(typeof(MenuItem), defaultExporter);
			RegisterTranslationProvider(typeof(CheckBox), defaultExporter);
			RegisterTranslationProvider(typeof(RadioButton), defaultExporter);
			RegisterTranslationProvider(typeof(LinkLabel), defaultExporter);
			RegisterTranslationProvider(typeof(TextBox), defaultExporter);
			RegisterTranslationProvider(typeof(GroupBox), defaultExporter);
			RegisterTranslationProvider(typeof(Label), defaultExporter);
			RegisterTranslationProvider(typeof(Form), defaultExporter);
			// Registering Control makes any control without a closer match fall back to the simple
			// provider.
			RegisterTranslationProvider(typeof(Control), defaultExporter);

			RegisterTranslationExportProvider(typeof(Button), defaultExporter);
			RegisterTranslationExportProvider(typeof(MenuItem), defaultExporter);
			RegisterTranslationExportProvider(typeof(CheckBox), defaultExporter);
			RegisterTranslationExportProvider(typeof(RadioButton), defaultExporter);
			RegisterTranslationExportProvider(typeof(LinkLabel), defaultExporter);
			RegisterTranslationExportProvider(typeof(TextBox), defaultExporter);
			RegisterTranslationExportProvider(typeof(GroupBox), defaultExporter);
			RegisterTranslationExportProvider(typeof(Label), defaultExporter);
			RegisterTranslationExportProvider(typeof(Form), defaultExporter);
			RegisterTranslationExportProvider(typeof(Control), defaultExporter);
		}
	}
}
