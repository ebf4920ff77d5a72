/*
 * Maps initiator keys to WinForms controls and shows the mapped control as the only child of a
 * given panel; unknown initiators are ignored.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common.UI
{
    public class UIController <T>
    {
        Dictionary<T, System.Windows.Forms.Control> uiController;
        
        public UIController()
        {
            this.uiController = new Dictionary<T, System.Windows.Forms.Control>();
        }

        public void RegisterControl(T initiator, System.Windows.Forms.Control control)
        {
            // Dictionary.Add throws if the initiator is already registered, so each key holds one
            // control.
            this.uiController.Add(initiator, control);
        }

        public void ShowUI(T initiator, System.Windows.Forms.Panel container)
        {
            if (this.uiController.ContainsKey(initiator))
            {
                System.Windows.Forms.Control control = this.uiController[initiator];
                
                try
                {
                    // Layout is suspended while the panel is cleared and refilled, and the finally
                    // block resumes it even if a step throws.
                    container.SuspendLayout();
                    container.Controls.Clear();
                    container.Controls.Add(control);
                }
                finally
                {
                    container.ResumeLayout();
                }
                control.Show();
            }
        }
    }
}
