using System.Collections.Specialized;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter;

namespace JalvoVan.Std.Foundation.Data.Integration
{
	interface IMasks
	{
		string[] GetMasksForFileType(int fileTypeLookupId);
	}

	/// <summary>
	/// Maps PLM object data onto the file components of an iXF package of a CAD integration.
	/// </summary>
	public interface IMappingFormats
	{
		void FillDynamicAttributeNames(ref ISmFileComponentsInfoInternal info, string integrationName, ISmSession session);
		void ConvertToProperties(string integrationName, NameValueCollection lookups, ref ISmFileComponentObjectInternal fileComponent, ISmSession session);
		string GetLocalStateByState(int state);
	}

	/// <summary>
	/// One instance a session: gives the file components of an iXF package the local state of
	/// their PLM objects.
	/// </summary>
	public class MappingFormats : IMappingFormats
	{
		/// <summary>Local state names by lifecycle state number (0: none).</summary>
		private static readonly string[] localStates = { "", "New", "CheckedIn", "CheckedOut", "Released", "Obsolete" };
		private static MappingFormats instance;
		private readonly ISmSession session;

		private MappingFormats(ISmSession session)
		{
			this.session = session;
		}

		public static IMappingFormats GetInstance(ISmSession session)
		{
			if (instance == null || instance.session != session)
				instance = new MappingFormats(session);
			return instance;
		}

		/// <summary>
		/// The components of the package have no list of CAD properties to name here (the iXF
		/// converter of this build carries file, state and links only), so nothing is filled.
		/// </summary>
		public void FillDynamicAttributeNames(ref ISmFileComponentsInfoInternal info, string integrationName, ISmSession session)
		{
		}

		/// <summary>Gives the component the local state of its object's lifecycle state.</summary>
		public void ConvertToProperties(string integrationName, NameValueCollection lookups, ref ISmFileComponentObjectInternal fileComponent, ISmSession session)
		{
			string state = lookups["STATE"];
			int stateId;
			if (state != null && int.TryParse(state, out stateId))
				fileComponent.FileState = GetLocalStateByState(stateId);
		}

		public string GetLocalStateByState(int state)
		{
			return state >= 0 && state < localStates.Length ? localStates[state] : string.Empty;
		}
	}
}
