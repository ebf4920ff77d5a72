// Base of the form designer's control designers (missing from the checkout; written from DsComboBoxDesigner
// and its siblings): the property grid shows only the properties the designer lists.
using System.Collections;
using System.Linq;
using System.Windows.Forms.Design;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>The properties a form author may edit on a profile-card control.</summary>
    public enum ControlProperties
    {
        AttributeName,
        BackColor,
        Font,
        ForeColor,
        Hint,
        IsReadOnly,
        IsRequired,
        OnEnter,
        OnExit,
        TabOrder
    }

    public class DsControlBaseDesigner : ControlDesigner
    {
        readonly ControlProperties[] editable;

        public DsControlBaseDesigner(ControlProperties[] editable)
        {
            this.editable = editable;
        }

        /// <summary>Drops every property that is not in the designer's list.</summary>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            foreach (string name in properties.Keys.Cast<string>().ToList())
                if (!editable.Any(p => p.ToString() == name)) properties.Remove(name);
        }
    }
}
