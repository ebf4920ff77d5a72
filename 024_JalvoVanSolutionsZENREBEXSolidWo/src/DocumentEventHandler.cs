/*
 * Tracks SolidWorks documents and their model views for the add-in, one handler object per
 * document. ConnectModelViews walks the document's list of views and wraps each view it has not
 * seen yet in a DocView, stored in openModelViews under the view itself. DisconnectModelViews and
 * DetachModelViewEventHandler take entries back out of that table. The part, assembly and drawing
 * subclasses cast the stored document to their typed interface and route OnDestroy to
 * DetachEventHandlers. In the base class, AttachEventHandlers and DetachEventHandlers are virtual
 * and only return true.
 */
using System;
using System.Collections;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
    public class DocumentEventHandler
    {
        protected ISldWorks iSwApp;
        protected ModelDoc2 document;
        protected ZENREBEXSolidWorks userAddin;
        /// <summary>
        /// Maps each IModelView to the DocView built for it; a view already in the table is skipped
        /// by ConnectModelViews, so a view is never wrapped twice.
        /// </summary>
        protected Hashtable openModelViews;

        public DocumentEventHandler(ModelDoc2 modDoc, ZENREBEXSolidWorks addin)
        {
            document = modDoc;
            userAddin = addin;
            // GetSldWorks returns the application object the add-in stored when it connected; if
            // the add-in has not connected yet, this is null.
            iSwApp = (ISldWorks)userAddin.GetSldWorks();
            openModelViews = new Hashtable();
        }

        public virtual bool AttachEventHandlers()
        {
            return true;
        }

        public virtual bool DetachEventHandlers()
        {
            return true;
        }

        public bool ConnectModelViews()
        {
            // Views form a chain that starts at GetFirstModelView and is followed with GetNext
            // until null, so calling this again only adds views opened since the last call.
            IModelView mView = (IModelView)document.GetFirstModelView();
            while(mView != null)
            {
                if(!openModelViews.Contains(mView))
                {
                    DocView swActiveModelView = new DocView(userAddin, mView, this);
                    // attach the docview events.
                    swActiveModelView.AttachEventHandlers();
                    openModelViews.Add(mView, swActiveModelView);
                }
                mView = (IModelView)mView.GetNext();
            }
            return true;
        }

        public bool DisconnectModelViews()
        {
            DocView mView;
            int mCount = openModelViews.Count;
            // Keys are copied to an array first because removing entries from a Hashtable while
            // enumerating its Keys collection throws InvalidOperationException.
            object[] keys = new object[mCount];
            openModelViews.Keys.CopyTo(keys, 0);

            // Each key is cast to ModelView. Every entry is detached and then removed, so the
            // table is empty afterwards.
            foreach (ModelView key in keys)
            {
                mView = (DocView)openModelViews[key];
                mView.DetachEventHandlers();
                openModelViews.Remove(key);
                mView = null;
            }
            return true;
        }

        /// <summary>
        /// Removes the view's entry if it is present; a view that is not in the table is ignored.
        /// Returns true in both cases.
        /// </summary>
        public bool DetachModelViewEventHandler(ModelView mView)
        {

            if(openModelViews.Contains(mView))
            {
                 DocView dView = (DocView)openModelViews[mView];
                 openModelViews.Remove(mView);
                 mView = null;
            }
            return true;
        }
    }

    public class PartEventHandler : DocumentEventHandler
    {
        PartDoc doc;

        public PartEventHandler(ModelDoc2 modDoc, ZENREBEXSolidWorks addin)
            : base(modDoc, addin)
        {
            // The cast throws InvalidCastException if the document is not a part; the add-in
            // chooses this subclass only for part documents.
            doc = (PartDoc)document;
        }

        ///Event handler for when a part is closed
        public int OnDestroy()
        {
            DetachEventHandlers();
            return (0);
        }

        public int OnNewSelection()
        {
            return (0);
        }
    }

    public class AssemblyEventHandler : DocumentEventHandler
    {
        AssemblyDoc doc;
        public AssemblyEventHandler(ModelDoc2 modDoc, ZENREBEXSolidWorks addin)
            : base(modDoc, addin)
        {
            doc = (AssemblyDoc)document;
        }

        ///Event handler for when an assembly is closed
        public int OnDestroy()
        {
            DetachEventHandlers();
            return (0);
        }
        public int OnNewSelection()
        {
            return (0);
        }
    }

    public class DrawingEventHandler : DocumentEventHandler
    {
        DrawingDoc doc;

        public DrawingEventHandler(ModelDoc2 modDoc, ZENREBEXSolidWorks addin)
            : base(modDoc, addin)
        {
            doc = (DrawingDoc)document;
        }

        ///Event handler for when a drawing is closed
        public int OnDestroy()
        {
            DetachEventHandlers();
            return (0);
        }

        public int OnNewSelection()
        {
            return (0);
        }
    }

    public partial class DocView
    {
        ISldWorks iSwApp;
        ZENREBEXSolidWorks userAddin;
        ModelView mView;
        DocumentEventHandler parent;

        /// <summary>
        /// Holds the add-in, the view and the owning document handler. The interface view passed in
        /// is cast to the ModelView class for storage.
        /// </summary>
        public DocView(ZENREBEXSolidWorks addin, IModelView mv, DocumentEventHandler doc)
        {
            userAddin = addin;
            mView = (ModelView)mv;
            iSwApp = (ISldWorks)userAddin.GetSldWorks();
            parent = doc;
        }

        ///Event handler for when a view is closed
        public int OnDestroy(int destroyType)
        {
            return (0);
        }

        public int OnRepaint(int repaintType)
        {
            return (0);
        }
    }
}
