/*
 * Renders a work area as an HTML FRAMESET of two rows, the persistent area above the transient
 * area. The split between them is derived from the measured heights of both areas. A static helper
 * writes the JavaScript globals, the one-shot visibility restore and the maximize/restore button
 * that a single area's page needs. The same WA_MIN_HEIGHT and WA_MIN_PERCENT values drive the
 * server-side row split and are copied into that script.
 */
using System;

using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;

//======================================================================
//
// Workarea rendering
//.
//   What :
//     An instance of this class knows how to create some HTML and
//     JavaScript so that the Dialog/widget instance which has been
//     passed is correctly rendered in HTML.
//     This HTML and this Javascript can then be written safely into a
//     CATHTMLDocumentWriter. Please see the Javadoc of the latter
//     for the place where the forms are actually generated.
//
//----------------------------------------------------------------------

namespace com.quavanex.catjdialog.catjdghtml {
public class CATWorkArea_html : CATHTMLWidgetRenderer {
    /// <summary>
    /// Floor applied to each measured area height before the split ratio is computed, so a very
    /// small or empty area still gets a share of the frameset.
    /// </summary>
    static int WA_MIN_HEIGHT = 50;

    // Minimal height strategies.
    static int WA_MIN_PERCENT = 10;

    /** @roseuid 4624A07A02AC */
    [JavaThrownExceptions("1;java/io/IOException;")]
    public override void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
    {
        // When the root def is a CATDocWriterImpl, ELEMENT type makes it skip the body, the
        // enclosing table, the form tag and the hidden inputs, so only scripts and the raw
        // frameset are written.
        iRootDef.setType(CATHTMLRootDef.ELEMENT);
    }

    [JavaThrownExceptions("1;java/io/IOException;")]
    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
    {
        // Cast
        //
        CATWorkArea    temp = (CATWorkArea) iDialog;
        CATTheme       t    = CATHTMLTheme.getTheme(iDialog);

        // Let's work
        //
        iDocumentWriter.write("<FRAMESET id='WorkAreaFS'");
        // The rows are split only when the transient area has children; otherwise it gets a
        // 0-height row and no visible separator.
        if (CATPrivate.countChildren(temp.getTransientArea()) > 0){

            // Size of the areas
            //
            CATSize iAreaSize = iRenderer.getSize(temp.getPersistentArea());
            iAreaSize.h = Math.Max(iAreaSize.h, WA_MIN_HEIGHT);

            // Size of the tree
            //
            CATSize iTreeSize = iRenderer.getSize(temp.getTransientArea());
            iTreeSize.h = Math.Max(iTreeSize.h, WA_MIN_HEIGHT);

            // Computing the part of each area
            //
            int iRows = 100 * iAreaSize.h / (iAreaSize.h+iTreeSize.h);
            // This keeps each row between 10% and 90%, so neither frame can be squeezed shut by a
            // lopsided measurement.
            if (iRows < WA_MIN_PERCENT) {
                iRows = WA_MIN_PERCENT;
            } else if (iRows > 100-WA_MIN_PERCENT) {
                iRows = 100-WA_MIN_PERCENT;
            }

            // Writing the resulting frameset
            //
            iDocumentWriter.write(" rows='"+iRows+"%,"+(100-iRows)+"%'");
            //
            // Writing a 4px line between the two frames, wide enough
            // to be able to drop on the separator
            //
            iDocumentWriter.write(" framespacing=4 border=4");
        }
        else {
            // Writing the resulting frameset
            //
            iDocumentWriter.write(" rows='100%,0'");
            //
            // No line between the two frames
            //
            iDocumentWriter.write(" framespacing=0 border=4");
        }
        // The separator colour comes from the theme in both branches, even when the spacing is 0.
        iDocumentWriter.write(" bordercolor='"+t.getColor("Portal.WorkArea.Sep").getName()+"'");
        iDocumentWriter.writeln(">");


        // Writing the two frames
        //
        CATJdgFrameImpl persistentFrame = CATJdgFrameImpl.renderFrameForWidget(
            iRenderer,
            iDocumentWriter,
            temp.getPersistentArea(),
            "scrolling=no frameborder=1 style='border-style: solid; border-width: 0;'",
            temp.getPersistentArea().getName()
        );
        // Both frames share the same "StdFrame" body class manager, so they render with the same
        // body styling.
        persistentFrame.setStyleManager(new CATPortal_html.BodyClassStyleManager("StdFrame"));

        CATJdgFrameImpl transientFrame = CATJdgFrameImpl.renderFrameForWidget(
            iRenderer,
            iDocumentWriter,
            temp.getTransientArea(),
            "scrolling=no frameborder=1 style='border-style: solid; border-width: 0;'",
            temp.getTransientArea().getName()
        );
        transientFrame.setStyleManager(new CATPortal_html.BodyClassStyleManager("StdFrame"));

        // Only when the transient area is empty at render time is a _refreshSelection callback
        // registered on it. The callback uses the transient frame and the "onInternalChange" name.
        if (CATPrivate.countChildren(temp.getTransientArea()) == 0)
            temp.getTransientArea().addCallback(
                CATPrivate._refreshSelection,
                transientFrame,
                "onInternalChange",
                null
            );

        // Ending the frameset
        //
        iDocumentWriter.writeln("</FRAMESET>");
    }

    public override void translateMessage(
        CATNotificationList iNotifications, CATDialog iDialog, 
        string iMessage, string iMessageEx)
    {
    }

    /// <summary>
    /// The caller must pass a container whose parent is a CATWorkArea; otherwise the cast on the
    /// next line throws.
    /// </summary>
    [JavaFlags(12)]
    public static void renderWorkAreaScript(
        bool iRenderIcons, CATHTMLRenderer iRenderer, 
        CATHTMLDocumentWriter iDocumentWriter, CATCommandContainer container)
    {
        CATWorkArea    wa        = (CATWorkArea)container.getParent();
        string         name      = iRenderer.getName(wa);
        string         themeName = "Theme_"+CATTheme.getThemeName(container);

        string maximizeIcon  = iRenderer.getIconURI(themeName+"/PortletMax.gif");
        string restoreIcon   = iRenderer.getIconURI(themeName+"/PortletRestore.gif");

        iDocumentWriter.includeScript("WorkArea.js");
        StringBuffer strbuf = new StringBuffer("<script language='JavaScript'>\n");
        strbuf.append("WA_MAXIMIZE_ICON_URL='");
        strbuf.append(maximizeIcon);
        strbuf.append("';\n");
        strbuf.append("WA_RESTORE_ICON_URL='");
        strbuf.append(restoreIcon);
        strbuf.append("';\n");
        strbuf.append("WA_MIN_PERCENT=");
        strbuf.append(WA_MIN_PERCENT.ToString());
        strbuf.append(";\n");
        strbuf.append("WA_MIN_HEIGHT=");
        strbuf.append(WA_MIN_HEIGHT.ToString());
        strbuf.append(";\n");
        // WA_INDEX tells the script which frameset row this page occupies. WA_OTHER_NAME names the
        // sibling area.
        if (container == wa.getPersistentArea()) {
            strbuf.append("WA_INDEX=1;\n");
            strbuf.append("WA_OTHER_NAME='"+wa.getTransientArea().getName()+"';\n");
        }
        else {
            strbuf.append("WA_INDEX=2;\n");
            strbuf.append("WA_OTHER_NAME='"+wa.getPersistentArea().getName()+"';\n");
        }
        // A preferred height is published only while the container has an active command.
        if (container.getActiveCommand() != null) {
            strbuf.append("WA_PREFERED_HEIGHT="+iRenderer.getSize(container).h+";\n");
        }
        strbuf.append("</script>\n");
        // CATDocWriterImpl.writeScript ignores a name it has already recorded, so only the first
        // "WAInit" block reaches that writer's output.
        iDocumentWriter.writeScript("WAInit", strbuf.ToString());

        // The visibility flag is read from the session and removed at once, so it affects only the
        // next render. Its value is inserted into the JavaScript call as is.
        String visible = (String)container.getSession().getProperty(container.getPath()+"@VISIBILITY");
        if (visible != null) {
            container.getSession().removeProperty(container.getPath()+"@VISIBILITY");
            iDocumentWriter.addBodyEventHandler(
                "onLoad",
                "wa_setVisibility('"+iDocumentWriter.getFormName()+"', '"+name+"', "+visible+");"
            );
        }

        // Maximize/Restore button
        //
        if (iRenderIcons) {
            String onclick = "wa_maximizeOrRestore('"+iDocumentWriter.getFormName()+"', '"+name+"', event);";

            CATMessageCatalog msgCat  = container.getSession().getMessageCatalog();
            String tooltip = msgCat.get("CATCmdContainerTooltips","MaximizeRestore");

            // The button always starts with the restore icon. The onLoad call to wa_updateIcon
            // registered below lets the script pick the matching icon.
            CATButton_html.renderClickImage(
                iRenderer, iDocumentWriter, restoreIcon, null, "MAXMIN@"+name, onclick, false, tooltip, true
            );

            iDocumentWriter.addBodyEventHandler(
                "onLoad",
                "wa_updateIcon('"+iDocumentWriter.getFormName()+"', '"+name+"');"
            );
        }
    }

    /** @roseuid 4624A07A042E */
    public override CATSize computeSize(CATDialog iDialog)
    {
        // A zero size is reported here; render sizes the two areas itself through
        // iRenderer.getSize.
        return new CATSize(0, 0);
    }

}

}
