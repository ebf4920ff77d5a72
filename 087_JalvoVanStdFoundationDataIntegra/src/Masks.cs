/*
 * Builds a file-type-to-masks table once, in the constructor, from the session's default
 * application tools, and answers lookups from it. Office tools are skipped; the others contribute
 * their comma-separated DDE_COMMAND_RUN value, with each item prefixed by "$f".
 */
using System;
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.Data.Integration
{

	class Masks : IMasks
	{
        private IDictionary fileTypeMasksMapper;

		public Masks(ISmSession smSession)
		{
            fileTypeMasksMapper = new Hashtable();
			ReadMasks(smSession);
		}

		protected void ReadMasks(ISmSession smSession)
		{
        	ISmIntegrationFileTypes fileTypes = smSession.MetaInfo.SmIntegrationFileTypes;

			ISmApplicationTools appTools = smSession.MetaInfo.DefaultApplicationTools;
			int appToolsCount = appTools.Count;
			for (int i = 0; i < appToolsCount; i++)
			{
				ISmApplicationTool appTool = appTools[i];
				switch (appTool.ToolType)
				{
					case (ApplicationToolTypeEnum.SmApplicationToolTypeOfficeWord):
					case (ApplicationToolTypeEnum.SmApplicationToolTypeOfficeExcel):
					case (ApplicationToolTypeEnum.SmApplicationToolTypeOfficeAccess):
					case (ApplicationToolTypeEnum.smApplicationToolTypeOfficePowerPoint):
					case (ApplicationToolTypeEnum.SmApplicationToolTypeOfficeProject):
						continue;
					default:
						break;
				}
				string commandParams = appTool.get_Value("DDE_COMMAND_RUN") as string;
				if (commandParams != null && commandParams.Trim().Length > 0)
				{
					// For example, "a, b" becomes "$fa,$f b" and then splits into {"$fa", "$f b"},
					// because spaces after commas are kept.
					string extendedCommandParams = ("$f" + commandParams.Trim()).Replace(",", ",$f");
					// A later tool with the same file type overwrites the earlier entry.
					fileTypeMasksMapper[appTool.FileType] = extendedCommandParams.Split(',');
				}
			}
		}

		public string[] GetMasksForFileType(int fileTypeLookupId)
		{
			// Returns null when no mask array was stored for this file type.
			return (string[])fileTypeMasksMapper[fileTypeLookupId];
		}
    }
}
