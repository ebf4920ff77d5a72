/*
 * Keeps the editable general options: colours for added, modified and replaced items and the node
 * expand level. At construction it loads values from storage, fills in defaults for anything
 * storage left unset, snapshots them, and pushes them to the colour painter and the tree view
 * manager. Colour setters update the painter immediately, while the expand level reaches the tree
 * manager only on construction or ApplyChanges. ApplyChanges persists the values and takes a new
 * snapshot; CancelChanges reverts to the last snapshot.
 */
using System.Drawing;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class EditableGeneralOptions : IEditableGeneralOptions
    {
        private readonly ITreeViewForeColorPainterLogic treeViewForeColorPainterLogic;
        private readonly ITreeViewUILogicManager treeViewUILogicManager;

        private Color initialReplacedItemColor;
        private Color initialModifiedItemColor;
        private Color initialAddedItemColor;

        private int initialExpandLevel;

        private Color replacedItemColor;
        private Color modifiedItemColor;
        private Color addedItemColor;

        private ExpandLevel expandLevel;

        private readonly IGeneralOptionsStorage generalOptionsStorage;

        public EditableGeneralOptions(IGeneralOptionsStorage generalOptionsStorage,
                                      ITreeViewForeColorPainterLogic treeViewForeColorPainterLogic,
                                      ITreeViewUILogicManager treeViewUILogicManager)
        {
            this.treeViewForeColorPainterLogic = treeViewForeColorPainterLogic;
            this.treeViewUILogicManager = treeViewUILogicManager;
            this.generalOptionsStorage = generalOptionsStorage;

            // Restore runs only after the painter field is assigned, because the colour setters it
            // may call push values straight to the painter.
            generalOptionsStorage.Restore(this);

            SetInitialValues();
            PreserveInitialValues();
            UpdateColoringPainter();
            UpdateExpandLevelController();
        }

        /// <summary>
        /// Color.Empty or ExpandLevel.Null means storage supplied no value, so the built-in
        /// defaults are used. For example, an empty added colour becomes DefaultAddedItemColor, and
        /// a null expand level becomes level 1.
        /// </summary>
        private void SetInitialValues()
        {
            if (addedItemColor.Equals(Color.Empty))
            {
                addedItemColor = TreeViewForeColorPainterLogic.DefaultAddedItemColor;
            }

            if (modifiedItemColor.Equals(Color.Empty))
            {
                modifiedItemColor = TreeViewForeColorPainterLogic.DefaultModifiedItemColor;
            }

            if (replacedItemColor.Equals(Color.Empty))
            {
                replacedItemColor = TreeViewForeColorPainterLogic.DefaultReplacedItemColor;
            }

            if (expandLevel.Equals(ExpandLevel.Null))
            {
                expandLevel = new ExpandLevel(1);
            }
        }

        /// <summary>
        /// Takes the snapshot that CancelChanges reverts to. The expand level is kept as its int
        /// value and rebuilt as a new ExpandLevel on cancel.
        /// </summary>
        private void PreserveInitialValues()
        {
            initialAddedItemColor = addedItemColor;
            initialModifiedItemColor = modifiedItemColor;
            initialReplacedItemColor = replacedItemColor;
            initialExpandLevel = expandLevel.Value;
        }

        private void UpdateExpandLevelController()
        {
            treeViewUILogicManager.SetExpandLevel(expandLevel.Value);
        }

        private void UpdateColoringPainter()
        {
            treeViewForeColorPainterLogic.SetColorForAddedItem(addedItemColor);
            treeViewForeColorPainterLogic.SetColorForModifiedItem(modifiedItemColor);
            treeViewForeColorPainterLogic.SetColorForReplacedItem(replacedItemColor);
        }

        /// <summary>
        /// Refreshes the active tree view if one exists, sends the expand level to the manager,
        /// stores the options, and then takes a new snapshot. A later CancelChanges therefore
        /// reverts to these applied values.
        /// </summary>
        public void ApplyChanges()
        {
            ITreeViewUILogic treeViewUILogic = treeViewUILogicManager.GetActiveTreeViewLogic();

            if (treeViewUILogic != null)
            {
                treeViewUILogic.Refresh();
            }

            UpdateExpandLevelController();

            generalOptionsStorage.Store(this);

            initialAddedItemColor = addedItemColor;
            initialModifiedItemColor = modifiedItemColor;
            initialReplacedItemColor = replacedItemColor;
            initialExpandLevel = expandLevel.Value;
        }

        /// <summary>
        /// Only the painter is updated here. The tree manager still holds the last applied expand
        /// level, because NodeExpandLevel never pushes its value to the manager.
        /// </summary>
        public void CancelChanges()
        {
            replacedItemColor = initialReplacedItemColor;
            modifiedItemColor = initialModifiedItemColor;
            addedItemColor = initialAddedItemColor;

            expandLevel = new ExpandLevel(initialExpandLevel);

            UpdateColoringPainter();
        }

        public Color AddedItemColor
        {
            set
            {
                addedItemColor = value;
                UpdateColoringPainter();
            }
            get { return addedItemColor; }
        }

        public Color ModifiedItemColor
        {
            set
            {
                modifiedItemColor = value;
                UpdateColoringPainter();
            }
            get { return modifiedItemColor; }
        }

        public Color ReplacedItemColor
        {
            set
            {
                replacedItemColor = value;
                UpdateColoringPainter();
            }
            get { return replacedItemColor; }
        }

        /// <summary>
        /// Setting this changes nothing in the tree view until ApplyChanges runs.
        /// </summary>
        public ExpandLevel NodeExpandLevel
        {
            set { expandLevel = value; }
            get { return expandLevel; }
        }
    }
}
