/*
 * Subscribes the add-in's handlers to SolidWorks application events and removes them again. It
 * keeps ViewCreatePreNotify attached to at most one drawing, moving it whenever another drawing
 * becomes active. DocView does the same pairing for its model view's destroy and repaint events.
 */
using SolidWorks.Interop.sldworks;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
    /// <summary>
    /// SolidWorks application events of the add-in: new and loaded documents, and the active
    /// drawing, whose view creation copies the placed model's mapped properties.
    /// </summary>
    public partial class ZENREBEXSolidWorks
    {
        private void AttachSwEvents()
        {
            SwEventPtr.ActiveDocChangeNotify += OnActiveDocChange;
            SwEventPtr.DocumentLoadNotify2 += OnDocLoad;
            SwEventPtr.FileNewNotify2 += OnFileNew;
            SwEventPtr.ActiveModelDocChangeNotify += OnModelChange;
        }

        private void DetachSwEvents()
        {
            // Each removal mirrors a line of AttachSwEvents; a handler added there but not removed
            // here stays subscribed after detaching.
            SwEventPtr.ActiveDocChangeNotify -= OnActiveDocChange;
            SwEventPtr.DocumentLoadNotify2 -= OnDocLoad;
            SwEventPtr.FileNewNotify2 -= OnFileNew;
            SwEventPtr.ActiveModelDocChangeNotify -= OnModelChange;
            DetachDrawingDoc();
        }

        /// <summary>Follows the active drawing so that its new views get the model's properties.</summary>
        public int OnActiveDocChange()
        {
            // A part or assembly casts to null and changes nothing, so the last drawing stays
            // hooked until another drawing is activated or events are detached.
            DrawingDoc drawing = iSwApp.ActiveDoc as DrawingDoc;
            // Reactivating the hooked drawing is skipped so its handler is not added twice.
            if (drawing != null && drawing != mDrawingDoc)
            {
                DetachDrawingDoc();
                mDrawingDoc = drawing;
                miDrawingDoc = drawing;
                mDrawingDoc.ViewCreatePreNotify += mDrawingDoc_ViewCreatePreNotify;
            }
            return 0;
        }

        private void DetachDrawingDoc()
        {
            if (mDrawingDoc != null)
                mDrawingDoc.ViewCreatePreNotify -= mDrawingDoc_ViewCreatePreNotify;
            mDrawingDoc = null;
            miDrawingDoc = null;
        }
    }

    public partial class DocView
    {
        public bool AttachEventHandlers()
        {
            mView.DestroyNotify2 += OnDestroy;
            mView.RepaintNotify += OnRepaint;
            return true;
        }

        public bool DetachEventHandlers()
        {
            mView.DestroyNotify2 -= OnDestroy;
            mView.RepaintNotify -= OnRepaint;
            parent.DetachModelViewEventHandler(mView);
            return true;
        }
    }
}
