/*
 * Edits a URL property in a modal dialog. The dialog gets the component's site, the current value,
 * and any placeholders declared by a UrlParameterAttribute on the property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	public class UrlEditor  : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{	
			// Without a context, an instance, a provider or the editor service, the value is
			// returned unchanged.
			if ((context != null) && (context.Instance != null ) && (provider != null))
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService( typeof (IWindowsFormsEditorService));
				if (edSvc != null)
				{
					UrlEditorFrom urlEditorFrom = new UrlEditorFrom();
					urlEditorFrom.Site = ((IComponent)context.Instance).Site;
					urlEditorFrom.Url = (string)value;

					UrlParameterAttribute urlParamAttribute = (UrlParameterAttribute)context.PropertyDescriptor.Attributes[typeof(UrlParameterAttribute)];
					if (urlParamAttribute !=null)
					{
						urlEditorFrom.SetPlaceHolders(urlParamAttribute.UrlParameters);
					}
					// The edited URL is returned only when the dialog closes with OK. Any other
					// result keeps the original value.
					if (edSvc.ShowDialog(urlEditorFrom) == DialogResult.OK)
					{																	
						return urlEditorFrom.Url;
					}
				}
			}
			return value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

	}
}
