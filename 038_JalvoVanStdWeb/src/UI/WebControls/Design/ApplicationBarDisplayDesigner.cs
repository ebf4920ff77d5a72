namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Diagnostics;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.WebControls;
	using JalvoVan.Std.Web.Internal.Constants;

	/// <summary>
	///		Design-time template editing support for the <see cref="ApplicationBarDisplay"/> control.
	/// </summary>
	internal class ApplicationBarDisplayDesigner : GenericSpecializedInternalTemplateDesigner
	{
		/// <summary>
		/// Preview container, created lazily and reused across renders; OnRender clears its
		/// children each time so old previews do not pile up.
		/// </summary>
		System.Web.UI.WebControls.Label container;

		private Label Container
		{
			get
			{
				if (container == null) 
				{
					container = new Label();
				}
				return container;
			}

		}

		/// <summary>
		/// Rebuilds the verb list only when the base class marks it dirty, disposing the old verbs
		/// first so they are not leaked.
		/// </summary>
		protected override System.Web.UI.Design.TemplateEditingVerb[] CreateCachedTemplateEditingVerbs()
		{
			if (templateVerbsDirty)
			{
				base.DisposeTemplateVerbs();
				templateVerbs = new TemplateEditingVerb[1];
				// Verb index 0 is what CreateTemplateEditingFrame tests, so this index and that
				// check must stay in step.
				templateVerbs[0] = new TemplateEditingVerb("Change Mode Button Template", 0, this);
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}

		/// <summary>
		///		Gets a value indicating whether or not the template for this <see cref="ApplicationBarDisplay"/> control has been defined.
		/// </summary>
		/// <value>
		///		true if the <see cref="ApplicationBarDisplay"/> control's template has been defined; otherwise, false.
		/// </value>
		protected override bool TemplatesExist
		{
			get 
			{
				return (((ApplicationBarDisplay)Component).ApplicationBarDisplayTemplate != null);
			}
		}

		/// <summary>
		///		Creates a new <see cref="System.Web.UI.Design.ITemplateEditingFrame"/> specific to the control associated with this designer.
		/// </summary>
		/// <param name="verb">
		///		The templating designer verb for which a frame should be created.  This should be one of the verbs returned by <see cref="CreateCachedTemplateEditingVerbs"/>.
		/// </param>
		/// <returns>
		///		A <see cref="System.Web.UI.Design.ITemplateEditingFrame"/> to use for editing the <see cref="ApplicationBarDisplay"/> template property.
		/// </returns>
		[Obsolete]
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			ITemplateEditingService svc = (ITemplateEditingService) GetService(typeof(ITemplateEditingService));

			string[] templateNames = null;
			System.Web.UI.WebControls.Style[] styles = null;
			ITemplateEditingFrame frame;
			
			// Any other index leaves the names and styles null, and the frame is created without a
			// template.
			if (verb.Index == 0)
			{
				templateNames = new string[1];
				// This name must match the one tested in GetTemplateContent and
				// SetTemplateContent, or edits in the frame are neither loaded nor saved.
				templateNames[0] = "ChangeModeButton";
				styles = new Style[1];
				styles[0] = ((ApplicationBarDisplay)Component).ControlStyle;
			}

			frame = svc.CreateFrame(
				this, verb.Text,
				templateNames, ((ApplicationBarDisplay)Component).ControlStyle,
				styles);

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
		///		A <type>String</type> containing the text of the specified template.
		/// </returns>
		[Obsolete]
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
		{
			allowEditing = true;
			ITemplate template = null;
			string text = String.Empty;

			// Unknown template names yield an empty string, not an error.
			if ("ChangeModeButton".Equals(templateName))
			{
				template = ((ApplicationBarDisplay)Component).ApplicationBarDisplayTemplate;
			}

			// Make sure we actually have a template and return it as text.
			if (template != null)
			{
				text = GetTextFromTemplate(template);
			}
			return text;
		}

		[Obsolete]
		public override System.Type GetTemplatePropertyParentType(string templateName)
		{
			return typeof( ApplicationBarDisplay );
		}

		[Obsolete]
		public override string GetTemplateContainerDataItemProperty(string templateName)
		{
			// The same data item property is returned for every template name.
			return "OnClick";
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
			Debug.Assert(this.Component != null);
			ITemplate template = null;

			// templateContent will be empty if the user has deleted all content from 
			// the template frame
			if ((templateContent != null)
				&& (templateContent.Length != 0))
			{
				template = GetTemplateFromText(templateContent);
			}

			// Unknown template names are ignored, so the parsed template is discarded.
			if ("ChangeModeButton".Equals(templateName))
			{
				((ApplicationBarDisplay)Component).ApplicationBarDisplayTemplate = template;
			}
		}

		/// <summary>
		///		Creates child controls based on the object currently being designed.
		/// </summary>
		/// <remarks>
		///		Returns the container that holds the design-time preview; <see cref="OnRender"/> fills it.
		/// </remarks>
		/// <returns>
		///		A <see cref="System.Web.UI.Control"/> containing the UI presentation.
		/// </returns>
		protected override Control CreateChildControls()
		{
			return this.Container;
		}
		
		/// <summary>
		///		Applies the control's style to the preview container and fills it.
		/// </summary>
		protected override void OnRender()
		{
			// Reset first so style values removed from the control do not linger on the reused
			// container.
			this.Container.ControlStyle.Reset();
			this.Container.ApplyStyle(((ApplicationBarDisplay)Component).ControlStyle);
			this.Container.Controls.Clear();

			FillTemplates();
		}

		/// <summary>
		///		Fills the preview container.
		///		If the control has a template, it is instantiated in the container;
		///		otherwise a default image is shown.
		/// </summary>
		private void FillTemplates()
		{
			ApplicationBarDisplay ab = (ApplicationBarDisplay)Component;

			ITemplate template = ab.ApplicationBarDisplayTemplate;

			// If we have a template, we will bind to it
			if (template != null)
			{
				// The template is instantiated into a fresh container on each render, so the
				// preview reflects the current template text.
				ApplicationBarDisplayTemplateContainer templateContainer = new ApplicationBarDisplayTemplateContainer("PaneMode Designer");
				template.InstantiateIn(templateContainer);
				this.Container.Controls.Add(templateContainer);
			}
				// otherwise, we are filling it with its default value
			else 
			{
				// Without a template a fixed image stands in, so the control stays visible in the
				// designer.
				Image defaultValue = new Image();
				defaultValue.ImageUrl = Global.ImagesFolder + "Shortcuts_Maximized.gif";
				this.Container.Controls.Add(defaultValue);

			}
		}
	}
}
