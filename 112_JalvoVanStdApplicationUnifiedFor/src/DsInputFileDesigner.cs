/*
 * Declares a designer that derives from DsControlBaseDesigner; its only code is a constructor that
 * gives the base class ten ControlProperties values, and all further logic is inherited.
 */
using JalvoVan.Std.Nls;
using System.Windows.Forms;
using JalvoVan.Std.Foundation.Logger.Interfaces;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// Declares no members besides the constructor, so it behaves like its base apart from the
    /// property list.
    /// </summary>
    public class DsInputFileDesigner : DsControlBaseDesigner
    {
        #region - CTR -
        /// <summary>
        /// Each construction builds a fresh array of ten ControlProperties values, sorted
        /// alphabetically from AttributeName to TabOrder, and passes it to the base constructor;
        /// adding or dropping an entry here affects only this designer.
        /// </summary>
        public DsInputFileDesigner()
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
