/*
 * Declares a designer that derives from DsControlBaseDesigner and does its work in one step: the
 * constructor gives the base class a fixed set of ten ControlProperties values.
 */
using JalvoVan.Std.Nls;
using System.Windows.Forms;
using JalvoVan.Std.Foundation.Logger.Interfaces;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// Keeps no state of its own, so every instance hands its base the same ten values.
    /// </summary>
    public class DsDateTimeDesigner : DsControlBaseDesigner
    {
        #region - CTR -
        /// <summary>
        /// A new ten-entry array is created for each instance and handed to the base constructor,
        /// with the entries in alphabetical order; the constructor body is empty, so there is
        /// nothing to run after the base constructor returns.
        /// </summary>
        public DsDateTimeDesigner()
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
