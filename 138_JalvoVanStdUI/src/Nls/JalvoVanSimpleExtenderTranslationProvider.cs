using System.Windows.Forms;

namespace JalvoVan.Std.UI.Nls
{
	// ReSharper disable once InconsistentNaming
	/// <summary>
	/// Simple translation provider extender supporting the most common windows JalvoVan controls translation. Supports the following controls: Button, MenuItem, gropBox, CheckBox, RadioButton, Form.
	/// </summary>
	public sealed class JalvoVanSimpleExtenderTranslationProvider : ITranslationProvider, ITranslationExportProvider
	{
		/// <summary>
		/// Triggered on extender translation request.
		/// </summary>
		/// <param name="control">Control the translation is taking place.</param>
		/// <param name="translator"><see cref="IExtenderTranslator"/> interface that provides translation using <see cref="JalvoVan.Std.Nls.Translator"/> class.</param>
		/// <param name="messageId">Message Id should the translator search for the translation.</param>
		public void Translate(object control, IExtenderTranslator translator, string messageId)
		{
			string translatedText = null;

			if (!this.IsSkipControl(control))
			{
				// A missing or empty message leaves the current text, so untranslated controls
				// keep their designer text.
				translatedText = translator.GetMessage(messageId + ".Caption");
				if (translatedText != null && translatedText.Length > 0)
				{
					TranslationUtils.ChangeText(control, translatedText);
				}

				// Toolbar buttons also carry a tooltip; the early return keeps the toolbar branch
				// below from running for them.
				if (control is ToolBarButton)
				{
					translatedText = translator.GetMessage(messageId + ".Hint");
					if (translatedText != null && translatedText.Length > 0)
					{
						TranslationUtils.ChangeHint(control, translatedText);
					}
					return;
				}

				if (control is ToolBar)
				{
					var tb = control as ToolBar;
					// Buttons are not child controls, so they are translated here, with their Tag
					// text used as the message ID instead of a name.
					foreach (ToolBarButton tbButton in tb.Buttons)
					{
						if (tbButton.Tag != null)
						{
							this.Translate(tbButton, translator, tbButton.Tag.ToString());
						}
					}
				}
			}
		}

		private bool IsSkipControl(object control)
		{
			// These controls show user data rather than a caption, so their Text is never
			// overwritten or exported.
			return control is Panel || control is ComboBox || control is Splitter || control is PictureBox ||
				   control is ScrollBar;
		}

		bool ITranslationProvider.IsTraverseChildControlsEnabled(object control)
		{
			return true;
		}

		/// <summary>
		/// Gets all translations from the control. 
		/// </summary>
		/// <param name="control"><see cref="Control"/> the translations will be exported from.</param>
		/// <param name="translator"><see cref="IExtenderTranslator"/> interface that provides translation using <see cref="JalvoVan.Std.Nls.Translator"/> class.</param>
		/// <param name="messageId">Message Id should the translator search for the translation.</param>
		/// <returns>List of namevalue pairs consist of MessageID and Translated text.</returns>
		public ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId)
		{
			// Capacity 2 fits the usual Caption and Hint pair.
			var exports = new ExportTranslations(2);

			if (!this.IsSkipControl(control))
			{
				if (control is ToolBar)
				{
					var tb = control as ToolBar;
					foreach (ToolBarButton tbButton in tb.Buttons)
					{
						if (tbButton.Tag != null)
						{
							ExportTranslations buttonsExports = this.GetExportTranslations(tbButton, translator, tbButton.Tag.ToString());
							for (int i = 0; i < buttonsExports.Count; i++)
							{
								string messageIdexp = buttonsExports.Keys[i];
								exports.Add(messageIdexp, buttonsExports[messageIdexp]);
							}
						}
					}
				}
				else if (control is MenuItem || control is ToolBarButton || control is Control)
				{
					string translatedText = translator.GetMessage(messageId + ".Caption");
					if (translatedText == null)
					{
						string text = TranslationUtils.GetText(control);
						exports.Add(messageId + ".Caption", text);
					}
				}

				{
					string translatedText = translator.GetMessage(messageId + ".Hint");
					if (translatedText == null)
					{
						string hint = TranslationUtils.GetHint(control);
						if (hint != null)
						{
							exports.Add(messageId + ".Hint", hint);
						}
					}
				}
			}
			return exports;
		}

		bool ITranslationExportProvider.IsTraverseChildControlsEnabled(object control)
		{
			return true;
		}
	}
}
