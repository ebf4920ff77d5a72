namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.WebControls;
	using JalvoVan.Std.Web.UI.WebControls.ContextIndicator;

	/// <summary>
	///		Design-time template editing support for the <see cref="ContextIndicator"/> control.
	/// </summary>
	public class ContextIndicatorDesigner: GenericSpecializedInternalTemplateDesigner
	{
		private const string HelpTemplateVerb = "Help Template";
		private const string ContextTemplateVerb = "Context Template";
		private const string CommandsTemplateVerb = "Commands Template";
		private ContextIndicator newContextIndicator;

		/// <summary>
		///		Creates an array of <see cref="System.Web.UI.Design.TemplateEditingVerb"/> objects associated with the collection.
		/// </summary>
		/// <remarks>
		///		Inheritors override <see cref="TemplatedControlDesigner.CreateCachedTemplateEditingVerbs"/> when they have
		///		their own set of template editing verbs to present to the user at design-time.
		/// </remarks>
		/// <returns>
		///		An array of <see cref="System.Web.UI.Design.TemplateEditingVerb"/> objects.
		/// </returns>
		protected override TemplateEditingVerb[] CreateCachedTemplateEditingVerbs()
		{
			// All three verbs share index 0; the frame and content methods therefore dispatch on
			// the verb text, not the index.
			TemplateEditingVerb[] verbs = new TemplateEditingVerb[3];
			verbs[0] = new TemplateEditingVerb(HelpTemplateVerb, 0, this);
			verbs[1] = new TemplateEditingVerb(ContextTemplateVerb, 0, this);
			verbs[2] = new TemplateEditingVerb(CommandsTemplateVerb, 0, this);
			return verbs;
		}

		/// <summary>
		///		Gets a value indicating whether or not any of the templates for this <see cref="ContextIndicator"/> control have been defined.
		/// </summary>
		/// <value>
		///		true if any of the <see cref="ContextIndicator"/> control's templates have been defined; otherwise, false.
		/// </value>
		protected override bool TemplatesExist
		{
			get 
			{
				ContextIndicator cid = (ContextIndicator)Component;
				return (cid.HelpTemplate != null
					|| cid.CommandsTemplate != null
					|| cid.ContextTemplate != null);
			}
		}

		/// <summary>
		///		Creates a new <see cref="ITemplateEditingFrame"/> specific to the control associated with this designer.
		/// </summary>
		/// <remarks>
		///		The <see cref="ContextIndicatorDesigner"/> overrides <see cref="TemplatedControlDesigner.CreateTemplateEditingFrame"/> and creates a new
		///		frame specific to the <see cref="ContextIndicator"/> control it designs in response to one of
		///		the <see cref="ContextIndicatorDesigner"/> verbs.
		/// </remarks>
		/// <param name="verb">
		///		The templating designer verb for which a frame should be created.  This should be one of the verbs returned by <see cref="CreateCachedTemplateEditingVerbs"/>.
		/// </param>
		/// <returns>
		///		A <see cref="ITemplateEditingFrame"/> to use for editing the specified <see cref="ContextIndicator"/> template property.
		/// </returns>
		[Obsolete]
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			ContextIndicator cid = (ContextIndicator)Component;
			ITemplateEditingService svc = (ITemplateEditingService) GetService(typeof(ITemplateEditingService));

			// One-element arrays; if the verb text matches none of the constants, the slots stay
			// null.
			string[] templateNames = new string[1];
			System.Web.UI.WebControls.Style[] templateStyles = new Style[1];

			if (verb.Text == HelpTemplateVerb)
			{
				// The verb text doubles as the template name, so GetTemplateContent and
				// SetTemplateContent compare against the same constants.
				templateNames[0] = HelpTemplateVerb;
				templateStyles[0] = cid.HelpMessageStyle;
			}
			else if (verb.Text == ContextTemplateVerb)
			{
				templateNames[0] = ContextTemplateVerb;
				templateStyles[0] = cid.ContextStyle;
			}
			else if (verb.Text == CommandsTemplateVerb)
			{
				templateNames[0] = CommandsTemplateVerb;
				templateStyles[0] = cid.CommandsStyle;
			}

			ITemplateEditingFrame frame = svc.CreateFrame(
				this, verb.Text,
				templateNames, cid.ControlStyle,
				templateStyles);

			return frame;
		}

		/// <summary>
		///		Gets the text of the template associated with the specified template name.
		/// </summary>
		/// <param name="editingFrame">
		///		The editing frame.
		/// </param>
		/// <param name="templateName">
		///		The name of the template to retrieve the text for.
		/// </param>
		/// <param name="allowEditing">
		///		A value indicating whether the template text can be edited.
		/// </param>
		/// <returns>
		///		A <see cref="string"/> containing the text of the specified template.
		/// </returns>
		[Obsolete]
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
		{
			ITemplate template = null;
			ContextIndicator cid = (ContextIndicator)Component;

			// Names other than the three constants leave the template null and return an empty
			// string.
			if (templateName == HelpTemplateVerb)
				template = cid.HelpTemplate;
			else if (templateName == ContextTemplateVerb)
				template = cid.ContextTemplate;
			else if (templateName == CommandsTemplateVerb)
				template = cid.CommandsTemplate;

			allowEditing = true;
			string text = String.Empty;

			// Make sure we actually have a template and return it as text.
			if (template != null)
			{
				text = GetTextFromTemplate(template);
			}
			return text;			
		}

		/// <summary>
		///		Sets the text of the template associated with the specified template name.
		/// </summary>
		/// <param name="editingFrame">
		///		The editing frame.
		/// </param>
		/// <param name="templateName">
		///		The name of the template to set the text for.
		/// </param>
		/// <param name="templateContent">
		///		The template text.
		/// </param>
		[Obsolete]
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
		{
			ITemplate template = null;
			ContextIndicator cid = (ContextIndicator)Component;
			// Empty or null content stores a null template, clearing that template on the control.
			if ((templateContent != null)
				&& (templateContent.Length != 0))
			{
				template = GetTemplateFromText(templateContent);
			}

			if (templateName == HelpTemplateVerb)
			{
				cid.HelpTemplate = template;
				// Dropping the preview forces a new ContextIndicator on the next access, so the
				// preview is rebuilt from the edited templates.
				newContextIndicator = null;
			}
			else if (templateName == ContextTemplateVerb)
			{
				cid.ContextTemplate = template;
				newContextIndicator = null;
			}
			else if (templateName == CommandsTemplateVerb)
			{
				cid.CommandsTemplate = template;
				newContextIndicator = null;
			}
		}

		/// <summary>
		///		Gets the <see cref="ContextIndicator"/> used as the design-time preview, creating it when needed.
		/// </summary>
		private ContextIndicator ContextIndicator
		{
			get
			{
				// Lazily creates the preview; it is null at first and again after any template is
				// saved.
				if (newContextIndicator == null)
					CreateControls();
				return newContextIndicator;
			}
		}

		/// <summary>
		///		Creates the <see cref="ContextIndicator"/> control to use at design-time.
		/// </summary>
		private void CreateControls()
		{
			newContextIndicator = new ContextIndicator();
		}

		/// <summary>
		///		Creates child controls based on the object currently being designed.
		/// </summary>
		/// <returns>
		///		The <see cref="ContextIndicator"/> used as the design-time preview.
		/// </returns>
		protected override Control CreateChildControls()
		{
			return ContextIndicator;
		}

		/// <summary>
		///		Copies the settings of the designed control to the preview and binds it.
		/// </summary>
		protected override void OnRender()
		{
			ContextIndicator cid = (ContextIndicator)Component;
			// Reset before applying so styles removed from the designed control do not survive on
			// the reused preview.
			ContextIndicator.ControlStyle.Reset();
			ContextIndicator.ApplyStyle(cid.ControlStyle);

			ContextIndicator.ContextDescription = cid.ContextDescription;
			ContextIndicator.HelpMessage = cid.HelpMessage;

			ContextIndicator.PrintNavigateUrl = cid.PrintNavigateUrl;
			ContextIndicator.PrintTarget = cid.PrintTarget;
			ContextIndicator.HelpNavigateUrl = cid.HelpNavigateUrl;
			ContextIndicator.HelpTarget = cid.HelpTarget;

			ContextIndicator.ShowHelp = cid.ShowHelp;
			ContextIndicator.ShowPrint = cid.ShowPrint;
			ContextIndicator.ShowSendMail = cid.ShowSendMail;
			ContextIndicator.ShowPaneMode = cid.ShowPaneMode;
			ContextIndicator.PaneModeTarget = cid.PaneModeTarget;
			ContextIndicator.ShowContextNavigator = cid.ShowContextNavigator;
			ContextIndicator.ContextNavigatorScenarioId = cid.ContextNavigatorScenarioId;
			ContextIndicator.ContextNavigatorTarget = cid.ContextNavigatorTarget;

			// Templates are copied last, just before DataBind, so binding sees both the current
			// settings and the current templates.
			ContextIndicator.HelpTemplate = cid.HelpTemplate;
			ContextIndicator.ContextTemplate = cid.ContextTemplate;
			ContextIndicator.CommandsTemplate = cid.CommandsTemplate;

			ContextIndicator.DataBind();
		}	
	}
}
