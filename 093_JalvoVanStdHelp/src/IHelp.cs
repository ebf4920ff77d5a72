/*
 * COM-visible contract for resolving help locations, with three GetMoniker overloads that add a
 * language and then an appendix id.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Help
{
	[Guid("8F0165CB-2BE5-4d9e-9866-DB04E031A798")]
	[ComVisible(true)]
	public interface IHelp
	{
		string GetMoniker(string nameSpace, string contextId, string version);
		string GetMoniker(string languageId, string nameSpace, string contextId, string version);
		string GetMoniker(string languageId, string nameSpace, string contextId, string appendixId, string version);
	}
}
