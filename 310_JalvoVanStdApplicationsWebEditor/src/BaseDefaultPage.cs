namespace JalvoVan.Std.Applications.WebEditor
{
	/// <summary>The base of a view's frameset page (Default), whose frames open the view's pages with its parameters.</summary>
	public class BaseDefaultPage : BasePage
	{
	}

	/// <summary>The base of a view's context indicator frame (its caption and command bar).</summary>
	public class BaseContextIndicatorPage : BasePage
	{
	}
}
