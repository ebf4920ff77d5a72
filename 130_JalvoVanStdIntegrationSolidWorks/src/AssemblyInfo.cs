using System.Runtime.CompilerServices;

// The add-in's commands and jobs are internal: the SolidWorks host example and the tests run them as the add-in does.
[assembly: InternalsVisibleTo("JalvoVan.Std.SolidWorksHost")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]
