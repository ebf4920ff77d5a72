/*
 * Adds nothing to the base property grid except a component container, which it disposes together
 * with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    /// <summary>
    /// Custom PropertyGrid class
    /// </summary>
    public class PropertyGrid : System.Windows.Forms.PropertyGrid
    {
        private IContainer components;

        public PropertyGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the grid to the supplied container means that disposing that container also
        /// disposes this grid.
        /// </summary>
        public PropertyGrid(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
