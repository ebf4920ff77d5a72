using System.Reflection;

// The splash screens print this copyright text.
[assembly: AssemblyCopyright("Copyright (c) JalvoVan Corporation ltd.")]
