/*
 * Find dialog UI contract. The logic pushes in attribute names, search criteria, a selected
 * criterion, the value to find and whether find requests are enabled, and then opens the dialog.
 * Each user change, and each find request, comes back through its own event.
 */
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemUI.
	/// </summary>
	public interface IFindItemUI
	{
        #region Events

        event SelectedAttributeChangedEventHandler OnSelectedAttributeChanged;
        event SearchCriteriaChangedEventHandler OnSearchCriteriaChanged;
        event MatchCaseFlagChangedEventHandler OnMatchCaseFlagChanged;
        event ValueToFindChangedEventHandler OnValueToFindChanged;
        event MatchWholeWordsFlagChangedEventHandler OnMatchWholeWordsFlagChanged;
        event VisiblePartsOnlyFlagChangedEventHandler OnVisiblePartsOnlyFlagChanged;
        event FindItemRequestEventHandler OnFindItemRequest;
	    event SearchInCurrentBranchFlagChangedEventHandler OnSearchInCurrentBranchFlagChanged;
		#endregion Events

        #region Methods

        /// <summary>
        /// Both list setters take a non-generic ICollection, so this contract does not fix the
        /// element types.
        /// </summary>
        void SetAttributesNames(ICollection attributesNames);
        void SetSearchCriteria(ICollection searchCriteria);
        void ShowSessionDialog();
        void SelectSearchCriteria(object criteria);
	    void EnableFindRequests(bool enableFindRequests);
	    void SetValueToFind(string valueToFind);

        #endregion Methods
    }
}
