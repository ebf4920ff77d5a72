/*
 * Extends Windows Forms mouse event data with the UI component and the instance involved in a data
 * manager tree click.
 */
using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common
{
    public class DataManagerTreeNodeClickEventArgs : MouseEventArgs
    {
        private IUIComponent currentComp;
        private IUIInstance instance;

        /// <summary>
        /// Button, click count, position and wheel delta go unchanged to MouseEventArgs; the two
        /// references are stored as given, null included.
        /// </summary>
        public DataManagerTreeNodeClickEventArgs(IUIComponent currentComp, IUIInstance instance, MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            this.currentComp = currentComp;
            this.instance = instance;
        }

        public IUIComponent CurrentComponent
        {
            get
            {
                return currentComp;
            }
        }

        public IUIInstance Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
