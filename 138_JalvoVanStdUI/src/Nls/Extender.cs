using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Windows.Forms;
using JalvoVan.Std.Nls;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using WebControl = System.Web.UI.Control;
using WindowsControl = System.Windows.Forms.Control;

[assembly: TagPrefix("JalvoVan.Std.UI", "Nls")]
namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for Extender.
	/// </summary>
	[ProvideProperty("MultilanguageKey", typeof(object))]
	[DesignerSerializer(typeof(MultilanguageExtenderCodeDomSerializer), typeof(CodeDomSerializer))]
	public class Extender : System.ComponentModel.Component, IExtenderProvider
	{
		/// <summary>
		/// Maps each control to its key; the control is the Hashtable key, so each control holds at
		/// most one key.
		/// </summary>
		private Hashtable multilanguageKeys = new Hashtable();
		private StringCollection nlsNamespaces = new StringCollection();
		private object controlsSource;

		private static string defaultLanguageId = "en";
		private static Hashtable extenderTranslationProviders = Hashtable.Synchronized(new Hashtable(10));
		private static Hashtable extenderTranslationExportProviders = Hashtable.Synchronized(new Hashtable(10));

		public Extender(IContainer container)
		{
			// Runs for every new instance and only overwrites the same entries, so the static
			// tables stay the same size.
			RegisterSimpleTranslationProviders();
			// Adding itself to the container ties its disposal to the form's components.
			container.Add(this);
			this.InitializeComponent();
		}

		public Extender()
		{
			RegisterSimpleTranslationProviders();
			this.InitializeComponent();
		}

		private static void RegisterSimpleTranslationProviders()
		{
			JalvoVanSimpleExtenderTranslationProvider simpleExtenderTranslationProvider = new JalvoVanSimpleExtenderTranslationProvider();
			Extender.RegisterExtenderTranslationProvider(typeof(Button), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(ToolBarButton), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(MenuItem), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(CheckBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(RadioButton), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(LinkLabel), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(TextBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(GroupBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(Label), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationProvider(typeof(Form), simpleExtenderTranslationProvider);

			Extender.RegisterExtenderTranslationExportProvider(typeof(Button), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(ToolBarButton), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(MenuItem), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(CheckBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(RadioButton), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(LinkLabel), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(TextBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(GroupBox), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(Label), simpleExtenderTranslationProvider);
			Extender.RegisterExtenderTranslationExportProvider(typeof(Form), simpleExtenderTranslationProvider);
		}

		private void InitializeComponent()
		{
		}

		#region PROPERTIES

		private void WindowsTranslate(Object sender, EventArgs e)
		{
			// Only a Form source is translated here, on its Load event, so the controls already
			// exist.
			if (controlsSource is Form)
			{
				IExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
				this.TranslateFormControls(translator);
			}
		}

		private void TranslateFormControls(IExtenderTranslator translator)
		{
			// Skipped in the designer so the translated text is not serialized back into the form.
			if (!this.DesignMode && this.multilanguageKeys.Count > 0)
			{
				string translatedText;
				object ctrl;
				Type ctrlType;
				ITranslationProvider ctrlProvider;
				foreach (DictionaryEntry c in this.multilanguageKeys)
				{
					translatedText = (string)c.Value;
					ctrl = c.Key;
					// The stored key is re-read through GetMultilanguageKey, so an empty key falls
					// back to the control's name.
					translatedText = this.GetMultilanguageKey(ctrl);

					ctrlType = ctrl.GetType();

					// Every form subclass uses the provider registered for Form, since Control
					// itself cannot be registered here.
					if (ctrl is Form)
					{
						ctrlType = typeof(Form);
					}

					// An exact type match only; a subclass of a registered type is not translated
					// here, unlike the base-chain search in DynamicControlsTranslator.
					ctrlProvider = extenderTranslationProviders[ctrlType] as ITranslationProvider;
					if (ctrlProvider != null)
					{
						// A null key, as for a component with no name, would throw here.
						ctrlProvider.Translate(ctrl, translator, translatedText.ToUpper());
					}
				}
			}
		}

		private DictionaryEntry FindMultilanguageKey(object control)
		{
			foreach (DictionaryEntry pair in this.multilanguageKeys)
			{
				if (pair.Value == control)
				{
					return pair;
				}
			}
			if (control is WindowsControl)
			{
				var ctrl = control as WindowsControl;
				return new DictionaryEntry(ctrl, ctrl.Name);
			}
			return new DictionaryEntry(null, null);
		}

		/// <summary>
		/// Defines the container of the controls to translate
		/// </summary>
		[Browsable(false)]
		public object ControlsSource
		{
			get { return this.controlsSource; }
			set
			{
				// Can be set only once with a non-null value; later sets are ignored so the
				// handler is never attached twice.
				if (value != null && this.controlsSource == null)
				{
					this.controlsSource = value;
					if (this.controlsSource is Form)
					{
						(this.controlsSource as Form).Load += this.WindowsTranslate;
					}
					else if (this.controlsSource is WindowsControl)
					{
						(this.controlsSource as WindowsControl).ControlAdded += this.Extender_ControlAdded;
					}
				}
			}
		}

		/// <summary>
		/// Specifies the namespaces of Nls.xml that will be used for translation
		/// </summary>
		[
			Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			Description("Specifies the namespaces of Nls.xml that will be used for translation")
		]
		public StringCollection NlsNamespaces
		{
			// Same in-place adjustment as DynamicControlsTranslator: the standard namespace is
			// present and first unless a blank entry counts for it.
			get { return TranslationUtils.CompensateNlsNamespaces(this.nlsNamespaces); }
		}

		#endregion

		#region Implementation of the IExtenderProvider

		/// <summary>
		/// Method is used by the VS designer to specify the extended 
		/// properties on the controls of the container.
		/// </summary>
		/// <param name="target">The control to receive the extender properties.</param>
		/// <returns>Returns true indicating that the target control can be extended. Otherwise returns false.</returns>
		public bool CanExtend(object target)
		{
			// Component covers almost every target, so nearly anything sited on the form is
			// offered the property.
			if (target is System.Web.UI.WebControls.Button ||
				target is System.Web.UI.WebControls.LinkButton ||
				target is System.Web.UI.WebControls.HyperLink ||
				target is System.Web.UI.WebControls.Label ||

				target is ToolBarButton ||
				target is MenuItem ||

				target is WindowsControl ||
				target is Component
				)
			{
				return true;
			}
			return false;
		}

		#endregion

		public void Translate()
		{
			IExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
			this.TranslateFormControls(translator);
		}

		/// <summary>
		/// Used by the designer to persist the extended properties set on the children of the given parent.
		/// When not used (when the id is empty), the corresponding Web page property will return an empty string.
		/// </summary>
		/// <param name="control">The control in the container that received the tool tip.</param>
		/// <returns>Context keyword.</returns>
		public string GetMultilanguageKey(object control)
		{
			string key = (string)this.multilanguageKeys[control];

			// An empty key falls back to the control's name, or the site name for toolbar buttons
			// and menu items; those throw if there is no site.
			if (key == null || key == string.Empty)
			{
				if (control is WindowsControl)
				{
					key = ((WindowsControl)control).Name;
				}
				else if (control is System.Windows.Forms.ToolBarButton)
				{
					key = ((System.Windows.Forms.ToolBarButton)control).Site.Name;
				}
				else if (control is System.Windows.Forms.MenuItem)
				{
					key = ((System.Windows.Forms.MenuItem)control).Site.Name;
				}
			}
			return key;
		}

		/// <summary>
		/// Specifies the number of controls sited by the extender.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get { return this.multilanguageKeys.Count; }
		}

		/// <summary>
		/// Specifies the control and the key at the given index.
		/// </summary>
		/// <param name="index">Index of the control to provide information for.</param>
		/// <param name="control">Returns the control which has been sited by the extender at the given index.</param>
		/// <param name="key">Returns the key assigned to the control at the given index.</param>
		public void GetMultilanguageKey(int index, out object control, out string key)
		{
			IDictionaryEnumerator enumerator = this.multilanguageKeys.GetEnumerator();
			// Hashtable order is not stable across edits, so an index is valid only while the
			// table is unchanged.
			enumerator.Reset();

			key = null;
			control = null;

			if (this.multilanguageKeys.Count > 0)
			{
				enumerator.MoveNext();

				// Index n returns entry n; an index past the end is not checked.
				for (int i = 0; i < index; i++)
				{
					enumerator.MoveNext();
				}

				key = (string)enumerator.Value;
				control = enumerator.Key;
			}
		}

		/// <summary>
		/// Used by the designer to persist the extended properties set on the children of the given parent.
		/// Note that this method never used unless the id is not empty. When the assigned id is empty, the
		/// corresponding Web page property returns an empty string.
		/// </summary>
		/// <param name="control">The child control in the container that received the context key.</param>
		/// <param name="value">The unique ID of the child contol.</param>
		public void SetMultilanguageKey(object control, string value)
		{
			// Order matters: Web controls and Windows controls are caught before the general
			// Component branch, and MenuItem, a Component, never reaches its own branch.
			if (control is WebControl)
			{
				this.SetWebMultilanguageKey((WebControl)control, value);
				return;
			}
			if (control is WindowsControl)
			{
				this.SetWindowsMultilanguageKey((WindowsControl)control, value);
				return;
			}
			if (control is ToolBarButton)
			{
				this.SetWindowsMultilanguageKey((ToolBarButton)control, value);
				return;
			}
			if (control is Component)
			{
				this.SetWindowsMultilanguageKey((Component)control, value);
				return;
			}
			if (control is MenuItem)
			{
				this.SetWindowsMultilanguageKey((MenuItem)control, value);
			}
		}

		public void SetWebMultilanguageKey(WebControl control, string value)
		{
			if (value == null)
				value = string.Empty;
			// An empty or null key removes the control, so it is no longer translated or exported.
			if (value.Length == 0)
			{
				this.multilanguageKeys.Remove(control);
				return;
			}
			this.multilanguageKeys[control] = value;
		}

		public void SetWindowsMultilanguageKey(object control, string value)
		{
			if (value == null)
				value = string.Empty;
			if (value.Length == 0)
			{
				this.multilanguageKeys.Remove(control);
				return;
			}
			this.multilanguageKeys[control] = value;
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
		public static void RegisterExtenderTranslationProvider(Type controlType, ITranslationProvider translationProvider)
		{
			// Control is refused because exact-type lookup with Control registered would be
			// meaningless, unlike the base-chain search in DynamicControlsTranslator.
			if (controlType.FullName == "System.Windows.Forms.Control")
			{
				throw new Exception("Unable to register System.Windows.Forms.Control because it is general type");
			}
			extenderTranslationProviders[controlType] = translationProvider;
		}

		/// <summary>
		/// Registers specified export translation provider for the passed type.
		/// </summary>
		/// <param name="controlType"><see cref="Type"/> that controls will be created at the application runtime.</param>
		/// <param name="translationExportProvider"><see cref="ITranslationExportProvider"/> interface that will be called to export translations of <paramref name="controlType"/>.</param>
		public static void RegisterExtenderTranslationExportProvider(Type controlType, ITranslationExportProvider translationExportProvider)
		{
			if (controlType.FullName == "System.Windows.Forms.Control")
			{
				throw new Exception("Unable to register System.Windows.Forms.Control because it is general type");
			}
			extenderTranslationExportProviders[controlType] = translationExportProvider;
		}

		/// <summary>
		/// Exports all the controls list to xml file which can be used as template for nls translation
		/// </summary>
		/// <param name="fileName">name of the file of the exported NLS.</param>
		[Description("Exports all the controls list to xml file which can be used as template for nls translation")]
		public void ExportControlsToFile(string fileName)
		{
			ArrayList controlList = new ArrayList();
			IExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
			if (controlsSource is Form)
			{
				// Only a Form source is exported; for other sources an empty items list is still
				// written.
				this.FillControlsList(controlsSource as Form, translator, controlList);
			}

			if (fileName != string.Empty)
			{
				using (FileStream fl = new FileStream(fileName, FileMode.Create))
				{
					var namespaces = new StringBuilder();
					// write the file
					foreach (string ns in this.NlsNamespaces)
					{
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

		private void FillControlsList(WindowsControl parent, IExtenderTranslator translator, ArrayList controlsList)
		{
			string translatedText;
			object ctrl;
			Type ctrlType;
			ITranslationExportProvider ctrlExporter;
			foreach (DictionaryEntry c in this.multilanguageKeys)
			{
				translatedText = (string)c.Value;
				ctrl = c.Key;

				translatedText = this.GetMultilanguageKey(ctrl);

				ctrlType = ctrl.GetType();

				if (ctrl is Form)
				{
					ctrlType = typeof(Form);
				}

				// Exact type match apart from forms, so a control whose type is only a subclass of
				// a registered type is left out of the export.
				ctrlExporter = extenderTranslationExportProviders[ctrlType] as ITranslationExportProvider;
				if (ctrlExporter != null)
				{
					ExportTranslations exports = ctrlExporter.GetExportTranslations(ctrl, translator, translatedText.ToUpper());
					for (int i = 0; i < exports.Count; i++)
					{
						string messageId = exports.Keys[i];
						string messageValue = exports[messageId];
						// Each item has the same format as in DynamicControlsTranslator, with the
						// text HTML-encoded.
						controlsList.Add("\t<item ID=\"" + messageId + "\">\n\t\t<messageText>" + HttpUtility.HtmlEncode(messageValue) + "</messageText>\n\t</item>\n");
					}
				}
			}
		}

		private void Extender_ControlAdded(object sender, ControlEventArgs e)
		{
			// Re-translates every keyed control on each added child, not just the new one.
			if (controlsSource is WindowsControl)
			{
				IExtenderTranslator translator = new ExtenderTranslator(DefaultLanguageId, NlsNamespaces);
				this.TranslateFormControls(translator);
			}
		}
	}
}
