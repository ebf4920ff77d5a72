// Stand-in for SolidWorks' constants interop (SolidWorks.Interop.swconst): the enumerations the add-ins pass to the
// SolidWorks stand-in (stubs/SolidWorks/SolidWorks.Interop.sldworks), which reads them with these same values.
namespace SolidWorks.Interop.swconst
{
    /// <summary>
    /// SolidWorks' own enumeration has further document kinds; this stub lists only none, part,
    /// assembly and drawing.
    /// </summary>
    public enum swDocumentTypes_e { swDocNONE = 0, swDocPART = 1, swDocASSEMBLY = 2, swDocDRAWING = 3 }
    public enum swOpenDocOptions_e { swOpenDocOptions_Silent = 1, swOpenDocOptions_ReadOnly = 2 }
    public enum swSaveAsOptions_e { swSaveAsOptions_Silent = 1 }
    public enum swFileLoadError_e { swGenericError = 1, swFileNotFoundError = 2 }
    public enum swFileSaveError_e { swGenericSaveError = 1, swReadOnlySaveError = 2 }
    public enum swWindowState_e { swWindowNormal = 0, swWindowMinimized = 1, swWindowMaximized = 2 }
    public enum swUserPreferenceStringValue_e { swDefaultTemplatePart = 8, swDefaultTemplateAssembly = 9, swDefaultTemplateDrawing = 10 }
    public enum swDwgPaperSizes_e { swDwgPaperAsize = 0, swDwgPaperBsize = 2, swDwgPaperA4size = 6, swDwgPaperA3size = 7, swDwgPaperA2size = 8, swDwgPaperA1size = 9, swDwgPaperA0size = 10 }
    public enum swEndConditions_e { swEndCondBlind = 0, swEndCondThroughAll = 1, swEndCondMidPlane = 6 }
    public enum swCustomInfoType_e { swCustomInfoUnknown = 0, swCustomInfoNumber = 3, swCustomInfoYesOrNo = 11, swCustomInfoText = 30, swCustomInfoDate = 64 }
}
