// The cross-browser functions the pages include (ScriptUtility.RegisterCrossBrowserFunctionsScript): current browsers need none.
