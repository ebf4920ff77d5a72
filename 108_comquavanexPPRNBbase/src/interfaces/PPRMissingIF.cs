namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using com.quavanex.catjsystem;
	using com.quavanex.PPRNBbase.uid;

	/// <summary>The attributes of a type, read by the criteria and result widgets.</summary>
	public interface PPRAttributesDefinitionIF
	{
		int getAttributesCount();
		PPRNLSStringIF getAttributeName(int numAttribute);
		String getAttributeInternalName(int numAttribute);
		int getAttributeType(int numAttribute);
		PPRNLSStringArrayIF getAttributeOperators(int numAttribute);
		bool isAttributeValueTranslatable(int numAttribute);
		PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute);
		PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute);
		PPRNLSStringIF getAttributeDefaultOperator(int numAttribute);
	}

	public interface PPRAttributesDefinitionSortIF
	{
		bool isAttributeValueSortable(int numAttribute);
	}

	public interface PPRCriteriaModelCaseSensitiveIF
	{
		bool isCaseSensitive(CATSession iSession, String iEnvironment, String iType, String iMask);
		bool supportsCaseSensitivitySetting(CATSession iSession, String iEnvironment, String iType, String iMask);
	}

	public interface PPRCriteriaModelCountIF
	{
		bool supportsCount(CATSession iSession, String iEnvironment, String iType, String iMask);
	}

	/// <summary>A filter a root context applies to the objects under it.</summary>
	public interface PPRContextFilterIF
	{
	}

	/// <summary>Turns an object's UID into the URL or path of its viewable document.</summary>
	public interface ITranslateService
	{
		String translate(PortalUID iUID);
	}
}
