/*
 * Declares a designer that derives from DsControlBaseDesigner and, when constructed, gives the
 * base class a fixed array of ten ControlProperties values; any further behavior comes from the
 * base class.
 */
using JalvoVan.Std.Nls;
using System.Windows.Forms;
using JalvoVan.Std.Foundation.Logger.Interfaces;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// Adds no fields, properties or methods beyond its constructor.
    /// </summary>
    public class DsComboBoxDesigner : DsControlBaseDesigner
    {
        #region - CTR -
        /// <summary>
        /// The array is built anew on each construction and passed straight to the base
        /// constructor; its entries run in alphabetical order, from AttributeName to TabOrder, so
        /// editing it changes only what this designer hands its base.
        /// </summary>
        public DsComboBoxDesigner()
            : base(new ControlProperties[] { ControlProperties.AttributeName, 
                                                    ControlProperties.BackColor,
                                                    ControlProperties.Font,
                                                    ControlProperties.ForeColor,
                                                    ControlProperties.Hint,
                                                    ControlProperties.IsReadOnly,
                                                    ControlProperties.IsRequired,
                                                    ControlProperties.OnEnter,
                                                    ControlProperties.OnExit,
                                                    ControlProperties.TabOrder})
        {
        }
        #endregion
    }
}
