using System;

namespace JalvoVan.Std.Web
{
	/// <summary>The kinds of page flows that host-application add-ons take part in.</summary>
	public enum ScenarioType
	{
		Add, Search, PreSearch, SearchResults, MainDesktop, MainDesktopObject, MainDesktopObjects, LeadingObject,
		LeadingObjectsList, ObjectReport, ProfileCard, UpdateObject, DeleteObject, Toolbar, Save, CatiaObject, CatiaSearchResults
	}

	/// <summary>A page flow (normal, dialog or wizard) that pages keep across their requests.</summary>
	[Serializable]
	public abstract class Scenario
	{
	}

	/// <summary>The parameters a page was opened with.</summary>
	[Serializable]
	public class PageInput
	{
	}

	/// <summary>What a page hands on to the page it navigates to.</summary>
	[Serializable]
	public class PageOutput
	{
	}

	/// <summary>Keeps the scenario of a page flow.</summary>
	public class ScenarioManager
	{
	}

	/// <summary>What the pages offer the add-ons of a host application.</summary>
	public interface IAddOnManager
	{
		/// <summary>The view parameter of the host application the pages run for.</summary>
		string HostApplicationViewParameter { get; }
		string CustomCallbackScript { get; }
	}

	/// <summary>The command bar of a page, as add-ons fill it.</summary>
	public interface ICommands
	{
		JalvoVan.Std.Interop.JalvoVan.SmartMenu.ISmMenuItems HardCodedMenuItems { get; set; }
		void AddContext(string contextName);
		void RemoveContext(string contextName);
		void ClearContexts();
	}
}
