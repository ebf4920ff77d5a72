namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	using com.quavanex.catjsystem;
	using com.quavanex.PPRNBbase.exception;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.query;
	using com.ms.vjsharp.cor;
	
	public class PPRCriteriaModel:PPRCriteriaModelIF, PPRCriteriaModelCaseSensitiveIF, PPRCriteriaModelCountIF, PPRCriteriaModelWidgetIF
	{
		//--------------------------------------------------------------------
		// Implementation of PPRCriteriaModelIF

		
		// Quelques methodes sont _indispensables_ pour ouvrir la boite simple
		// recherche,
		// La suivante retourne un tableau _vide_ mais non nul
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getEnvironmentList(CATSession iSession)
		{
			int nb = 0;
			System.String[] list = new System.String[nb];
			
			// The simple search box needs a non-null array to open, so an empty list is returned
			// rather than null.
			return new PPRNLSStringArray(list);
		}

		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getTypeList(CATSession iSession, System.String selectedEnvironment)
		{
			int nb = 0;
			System.String[] list = new System.String[nb];
			
			return new PPRNLSStringArray(list);
		}
		
		// La methode suivante a un role double :
		// 1. en simple recherche elle sert a alimenter la comblist des properties
		//
		// NB: C'est une methode indispensable car la boite ne s'ouvre pas si
		//     elle retourne null.
		// 2. en simple recherche alimente la comblist de masque
		//
		// Dans les deux cas elle retourne un tableau d'attributs.
		public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, System.String selectedEnvironment, System.String selectedType, System.String iMask)
		{
			// No more attribute
			return new PPRAttributesDefinition();
		}
		
		// Meme chose qu'au dessus pour la recherche avancee
		// Toujours inutile en V5R18, pas necessaire en option advanced
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getQuickSearchTypeList(CATSession iSession)
		{
			int nb = 0;
			System.String[] list = new System.String[nb];
			
			return new PPRNLSStringArray(list);
		}
		
		public virtual System.String[] getQuickSearchEnvironmentAndType(CATSession iSession, System.String iQuickSearchType)
		{
			int nb = 0;
			return new System.String[nb];
		}
		
		// Quick Search Case Insensitive
		// Pas necessaire en option advanced
		public virtual bool isCaseSensitive(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask)
		{
			return false;
		}
		
		// Check if the current model allows case sensitivity or not
		// Indicateur pour la visibilite dans les preferences
		public virtual bool supportsCaseSensitivitySetting(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask)
		{
			return false;
		}
		
		// Check if the current model allows count or not
		public virtual bool supportsCount(CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask)
		{
			return false;
		}
		
		// WidgetIF interface implementation
		public virtual System.String getPreferredWidgetFor(CATSession iSession, PPRCriteria iCriteria)
		{
			// Preferred Widget is SimpleSearch unless it's an AdvancedSearch
			System.String widget = "SimpleSearch";
			if (iCriteria != null)
				if (iCriteria.getSearchType() == 2)
					widget = "AdvancedSearch";
			return widget;
		}

		public virtual PPRCriteria getAdvancedCriteriaFrom(CATSession iSession, PPRCriteria iCriteria)
		{
			// Returns the given criteria
			return iCriteria;
		}
	}
}
