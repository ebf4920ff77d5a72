/*
 * A button that opens a dialog and copies its answer into a target element on the client. All
 * settings live in view state, and the click script is rebuilt in OnPreRender from DialogUrl, Text
 * and TargetControlID.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.ClientSide;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// A button that opens DialogUrl in a modal dialog; the dialog's answer (returnValue) goes to
	/// the element named by TargetControlID and sets modalDialogValueChanged for the change scripts.
	/// </summary>
	public class ModalDialog : WebControl, IClientSideProvider
	{
		private ClientSideSupport clientSideSupport;

		public ModalDialog() : base(HtmlTextWriterTag.Input)
		{
		}

		public string Text
		{
			// Unset, the button caption is "...".
			get { return (string)ViewState["Text"] ?? "..."; }
			set { ViewState["Text"] = value; }
		}

		public string DialogUrl
		{
			get { return (string)ViewState["DialogUrl"] ?? String.Empty; }
			set { ViewState["DialogUrl"] = value; }
		}

		/// <summary>Client id of the element that takes the dialog's answer.</summary>
		public string TargetControlID
		{
			get { return (string)ViewState["TargetControlID"] ?? String.Empty; }
			set { ViewState["TargetControlID"] = value; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				if (clientSideSupport == null)
				{
					clientSideSupport = new ControlClientSideSupport(Page, this,
						parent => new ModalDialogEvents(Page, this, parent.Controls, parent),
						parent => new ModalDialogProperties(Page, this, parent.Controls, parent));
				}
				return clientSideSupport;
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// ASP.NET registers a block only once per type and key, so several dialogs on one page
			// share a single flag.
			Page.ClientScript.RegisterClientScriptBlock(typeof(ModalDialog), "modalDialogValueChanged", "var modalDialogValueChanged=false;", true);
			// Where showModalDialog does not exist, a prompt with Text as its message takes the
			// answer.
			string open = "var r=window.showModalDialog ? window.showModalDialog('" + DialogUrl + "') : window.prompt('" + Text + "','');";
			if (TargetControlID.Length > 0)
			{
				// A null answer, from a cancelled dialog or prompt, leaves the target as it is.
				open += "if(r!=null){var t=document.getElementById('" + TargetControlID + "');modalDialogValueChanged=(t.value!=r);t.value=r;}";
			}
			// This assignment replaces any earlier onclick value; Register on the events object
			// runs after it.
			Attributes["onclick"] = open;
			((ModalDialogEvents)ClientSideSupport.Events).Register();
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Rendered as an input of type button whose caption is Text.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			base.AddAttributesToRender(writer);
		}
	}
}
