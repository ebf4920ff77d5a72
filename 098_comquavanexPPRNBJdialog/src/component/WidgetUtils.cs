/*
 * Static helpers that walk the dialog tree. containsChild searches all descendants of a parent for
 * one given dialog. getXMLDlgName climbs the parent chain and returns the name of the top-level
 * dialog that sits directly under the document manager.
 */
using System;

using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
    /**
     * Various widget utility methods.
     */
    public class WidgetUtils
    {
        public WidgetUtils()
        {
        }

        private const String TRACE_NAME = "LCAJDialog.LCAJdgBase.WidgetUtils";

        /**
         * Indicates if a dialog contains a child dialog.
         */
        public static bool containsChild(CATDialog iParent, CATDialog iChild)
        {
            // Depth-first search that matches by reference identity; a dialog whose children
            // enumeration is null counts as having no children.
            java.util.Enumeration children = iParent.getChildren();
            if (children == null)
                return false;

            while (children.hasMoreElements())
            {
                CATDialog child = (CATDialog)children.nextElement();
                if (child == iChild)
                    return true;

                if (containsChild(child, iChild))
                    return true;
            }

            return false;
        }

        /**
         * Returns the XML name of the top level dialog
         * containing the dialog.
         */
        public static String getXMLDlgName(CATDialog iDialog)
        {
            // A registered command name takes priority over walking the tree.
            String xmlName = CATDocumentManager.getCommandName(iDialog);
            if (xmlName != null)
                return xmlName;

            CATDialog previous = null;
            CATDialog current = iDialog;
            // Example: for the chain button, panel, window, manager, the loop stops at the manager
            // with previous set to the window, so the window's name is returned. If no manager is
            // found, or iDialog is itself the manager, the dialog's own name is returned.
            while (!(current is CATDocumentManager))
            {
                previous = current;
                current = current.getParent();
                if (current == null)
                    return iDialog.getName();
            }

            if (previous == null)
                return iDialog.getName();

            return previous.getName();

        }
    }
}
