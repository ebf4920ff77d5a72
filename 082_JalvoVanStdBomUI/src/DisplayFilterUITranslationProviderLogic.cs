/*
 * Pulls translated caption text for DisplayFilterUI from a control translator, stores it in that
 * class's shared static caption strings, and refreshes the given control. Init must supply the
 * translator before Translate is called; otherwise the first lookup dereferences a null field.
 */
using System;
using JalvoVan.Std.Common.Interfaces.NLS;

namespace JalvoVan.Std.Bom.UI
{
	/// <summary>
	/// Logics for the <c>DisplayFilterUI</c> translation provider.
	/// </summary>
	public class DisplayFilterUITranslationProviderLogic :ITranslationProviderLogic
	{
		/// <summary>
		/// Set by Init and used by every Translate call.
		/// </summary>
		private IControlTranslator controlTranslator;

		/// <summary>
		/// Initializes the translation provider for control logics.
		/// </summary>
		/// <param name="controlTranslator">The control translator object.</param>
		public void Init(IControlTranslator controlTranslator) 
		{
			this.controlTranslator = controlTranslator;
		}

		/// <summary>
		/// Translates the controls labels.
		/// </summary>
		/// <param name="control">The catalog control.</param>
		public void Translate(object control) 
		{
			// Objects of any other type are ignored without error.
			if( control is DisplayFilterUI ) 
			{												
				DisplayFilterUI catalogSelectionCtl = (DisplayFilterUI)control;							

				// Lookup keys match the names of the caption labels in DisplayFilterUI.
				string temp = this.controlTranslator.GetTranslatedText("RevisionFilterLabel");
				// A null or empty translation keeps the current caption, so a missing entry never
				// blanks a label.
				if ((temp != null) && (temp != String.Empty)) 
				{
					// The captions are static, so this changes the text for every DisplayFilterUI
					// that calls Translate afterwards, not only this control.
					DisplayFilterUI.RevisionFilterString = temp;
				}				

				temp = this.controlTranslator.GetTranslatedText("PartStateLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.StateString = temp;
				}				

				temp = this.controlTranslator.GetTranslatedText("PartPhaseLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.PhaseString = temp;
				}				

				temp = this.controlTranslator.GetTranslatedText("DateEffectivityLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.DateEffectivityString = temp;
				}

				temp = this.controlTranslator.GetTranslatedText("UnitEffectivityLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.UnitEffectivityString = temp;
				}

				temp = this.controlTranslator.GetTranslatedText("DateEffectivityFromLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.DateEffectivityFromString = temp;
				}

				temp = this.controlTranslator.GetTranslatedText("DateEffectivityToLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.DateEffectivityToString = temp;
				}

				temp = this.controlTranslator.GetTranslatedText("UnitEffectivityFromLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.UnitEffectivityFromString = temp;
				}

				temp = this.controlTranslator.GetTranslatedText("UnitEffectivityToLabel");
				if ((temp != null) && (temp != String.Empty)) 
				{
					DisplayFilterUI.UnitEffectivityToString = temp;
				}

				// Called only after all nine strings are updated, so the control rebuilds its
				// captions once with the complete set.
				catalogSelectionCtl.Translate();
			}
		}

		/// <summary>
		/// Gets whether the translation provider is drill down.
		/// </summary>
		public bool DrillDown 
		{
			// Always reports false.
			get { return false; }
		}		
	}
}
