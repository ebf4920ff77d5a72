using System;
using System.Web.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// The interface of VaultPicker Control.
	/// </summary>
	internal interface IVaultPicker :IEditableControl, IDataControl, IControl, ICommonStyle
	{
		///<summary>
		///Occurs when selected vault has changed.
		///</summary>
		event EventHandler SelectedVaultChanged;

		/// <summary>
		/// The object with it's possiblevaults.
		/// </summary>
		ISmObject RelatedObject
		{
			// Supplies the object whose possible vaults the picker offers.
			get;
			set;
		}

		/// <summary>
		/// The current selected object.
		/// </summary>
		ISmObject SelectedVaultObject
		{
			// Read-only; it reflects the user's pick and changes are signalled by
			// SelectedVaultChanged.
			get;
		}

		/// <summary>
		/// The current selected directory.
		/// </summary>
		string SelectedDirectory
		{
			get;
		}

		/// <summary>
		/// The current selected vault possible vaults directories.
		/// </summary>
		ISmObjects PossibleVaultObjects
		{
			get;
			// Settable so the caller can supply the list of vaults to choose from.
			set;
		}

		/// <summary>
		/// If true then a user can edit all of the possible vaults.
		/// if false then a user can edit only vaults that configured according to Smart Explorer configuration query.
		/// </summary>
		bool EditAllVaultsConfigured
		{
			// When false, only vaults allowed by the Smart Explorer configuration query can be
			// edited.
			get;
			set;
		}
	}
}
