/*
 * Shows two drop-down lists, one of source attribute names and one of target attribute names, and
 * reports the user's pick in each as an index. A caller fills the lists with SetSourceAttributes
 * and SetTargetAttributes and listens to the two events. Each selection change raises the matching
 * event with the chosen position. ClearContent empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    public partial class CopyMapperUI : UserControl, ICopyMapperEditorUI
    {

        /// <summary>
        /// Raised with the position of the chosen name in the array last passed to
        /// SetSourceAttributes.
        /// </summary>
        public event ChosenAttributeChangedEventHandler OnChosenSourceAttributeChanged;

        /// <summary>
        /// Works like the source event, but the index points into the target list.
        /// </summary>
        public event ChosenAttributeChangedEventHandler OnChosenTargetAttributeChanged;

        #region Constructor and Init

        public CopyMapperUI()
        {
            InitializeComponent();
        }



        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the source data table columns whitch the user shell be able to access.
        /// </summary>
        public void SetSourceAttributes(string[] attributes)
        {
            cmbSourceAttributes.Items.Clear();
            // Items keep the array's order, so a selected index of 2 maps back to attributes[2].
            cmbSourceAttributes.Items.AddRange(attributes);
        }


        /// <summary>
        /// Sets the target data table columns whitch the user shell be able to access.
        /// </summary>
        public void SetTargetAttributes(string[] attributes)
        {
            cmbTargetAttributes.Items.Clear();
            cmbTargetAttributes.Items.AddRange(attributes);
        }



        /// <summary>
        /// Opens the Copy mapper Controller.
        /// </summary>
        public new void Open()
        {
            Show();
        }


        public new void ClearContent()
        {
            cmbSourceAttributes.Items.Clear();
            cmbTargetAttributes.Items.Clear();
        }

        #endregion


        #region Events Handling

        private void cmbSourceAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sourceAttributeSelectedIndex = cmbSourceAttributes.SelectedIndex;
            // An index of -1 means nothing is selected, and no event is raised then.
            if (sourceAttributeSelectedIndex != -1)
            {
                OnChosenSourceAttributeChanged(sourceAttributeSelectedIndex);
            }
        }

        private void cmbTargetAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int targetAttributeSelectedIndex = cmbTargetAttributes.SelectedIndex;
            if (targetAttributeSelectedIndex != -1)
            {
                OnChosenTargetAttributeChanged(targetAttributeSelectedIndex);
            }
        }

        #endregion
    }
}
