// Stand-in for the PLM client's AutoCAD add-in (COM class "SmDeskCommandCaller.CommandCaller") that part 107's
// AutoCAD title-block job reaches through AutoCAD's GetInterfaceObject: SetAutoCad hands it the running AutoCAD,
// UpdateFromST writes the PLM attributes into the active drawing's title block. The drawings of the AutoCAD
// stand-in keep no title block, so the update is kept in memory (Updated) and marks the drawing modified.
using System.Collections.Generic;
using AutoCad;

namespace SmDeskCommandCaller
{
    public class CommandCaller
    {
        /// <summary>The drawings (full names) whose title block was updated, in this process.</summary>
        public static readonly List<string> Updated = new List<string>();
        private IAcadApplication acad;

        public void SetAutoCad(object oAcad, string loadPath)
        {
            acad = (IAcadApplication)oAcad;
        }

        /// <summary>0 when done; 137 when no drawing is open, 100 when it is read-only.</summary>
        public int UpdateFromST()
        {
            Drawing drawing = acad == null ? null : acad.ActiveDocument;
            if (drawing == null)
                return 137;
            if (drawing.ReadOnly)
                return 100;
            drawing.Saved = false;
            lock (Updated)
                Updated.Add(drawing.FullName);
            return 0;
        }
    }
}
