using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("JalvoVan.Std.VC.Web")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]
