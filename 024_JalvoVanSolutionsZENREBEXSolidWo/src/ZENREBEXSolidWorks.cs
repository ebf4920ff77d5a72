/*
 * COM-registered SolidWorks add-in. ConnectToSW stores the application, registers this object for
 * callbacks, builds the menus and gives every open document an event handler. DisconnectFromSW
 * removes the menus, detaches the handlers, drops its references and forces a garbage collection.
 * openDocs maps each ModelDoc2 to the DocumentEventHandler subtype that matches its document type.
 * OnFileNew runs InitShortDescription on the active document, which asks for a non-empty short
 * description and writes it both as the title and as a custom property.
 * mDrawingDoc_ViewCreatePreNotify copies mapped model properties into the drawing while the
 * drawing has no description yet.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using SolidWorks.Interop.swpublished;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using JalvoVan.Std.Interop.JalvoVan.JalvoVan;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
    [Guid("FB26CCD5-505D-4DDB-BC56-4E8810F4DF28")]
    [ComVisible(true)]
    public partial class ZENREBEXSolidWorks : ISwAddin
    {
        #region Instance variables

        DrawingDoc mDrawingDoc;
        IDrawingDoc miDrawingDoc;
        ISldWorks iSwApp;
        SldWorks SwEventPtr;
        Hashtable openDocs;
        int addinID;
        private const string SHORT_DESCRIPTION_PROMPT = "Enter a short general description." + "{0}{0}" +
            "This description should be common to all configurations of this {1}.";
        private ZENREBEXJalvoVanUtil mZENREBEXJalvoVanUtil;


        #endregion

        #region SolidWorks Registration

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // During COM registration, this creates HKCU Software\SolidWorks\AddInsStartup\{guid}
            // with a default value of 1. The key name uses this class's Guid attribute wrapped in
            // braces.
            Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.CurrentUser;
            string keyname = "Software\\SolidWorks\\AddInsStartup\\{" + t.GUID.ToString() + "}";

            Microsoft.Win32.RegistryKey addinkey = hklm.CreateSubKey(keyname);
            addinkey.SetValue(null, 1);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.CurrentUser;
            string keyname = "Software\\SolidWorks\\AddInsStartup\\{" + t.GUID.ToString() + "}";
            // DeleteSubKey(string) throws ArgumentException if the key is missing, for example
            // when unregistering twice.
            hklm.DeleteSubKey(keyname);
        }
        #endregion

        public ZENREBEXSolidWorks()
        {
            // This instance is replaced in ConnectToSW; only the static session survives the
            // replacement.
            mZENREBEXJalvoVanUtil = new ZENREBEXJalvoVanUtil();
        }

        #region ISwAddin Implementation
        public bool ConnectToSW(object ThisSW, int cookie)
        {
            iSwApp = (ISldWorks)ThisSW;
            SwEventPtr = (SldWorks) iSwApp;
            addinID = cookie;
            //Setup callbacks
            iSwApp.SetAddinCallbackInfo(0, this, addinID);
            // AddMenus passes addinID to every menu item, so the cookie has to be stored before
            // this call.
            AddMenus();

            // openDocs must exist before AttachEventHandlers, which both checks and fills it.
            openDocs = new Hashtable();

            
            //Attach to events
            AttachEventHandlers();
            // Replacing the utility drops any lookups cached on the previous instance.
            mZENREBEXJalvoVanUtil = new ZENREBEXJalvoVanUtil();
            return true;
        }

        public bool DisconnectFromSW()
        {
            RemoveMenus();
            DetachEventHandlers();
            // RemoveMenus and DetachEventHandlers both use iSwApp, so it is cleared only after
            // they run.
            iSwApp = null;
            SwEventPtr = null;
            mZENREBEXJalvoVanUtil = null;

            //The addin _must_ call GC.Collect() here in order to retrieve all managed code pointers 
            GC.Collect(); 

            return true;
        }
        #endregion

        #region UI Methods

        /// <summary>
        /// Menu groups 0 to 3 and the title "ZENREBEX-SolidWorks" must match what RemoveMenus
        /// removes. Callbacks are given as method names of this class.
        /// </summary>
        public bool AddMenus()
        {
            int mainCmdGroupID = -1;

            int docType = 3;
            mainCmdGroupID = 0;
            iSwApp.AddMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", docType);
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Create Cube@ZENREBEX-SolidWorks", -1, "MenuCallback", "MenuEnable", "Starts the notepad application");
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Show PMP@ZENREBEX-SolidWorks", -1, "ShowPMP", "PMPEnable", "Displays the User PropertyManagerPage");

            docType = 6;
            // Groups 1 to 3 use docType 6 unless a document is active and its first view is not
            // minimized; in that case they use 5. Group 0 always uses 3.
            if (iSwApp.ActiveDoc != null)
            {
                IModelDoc2 modelDoc = (IModelDoc2)iSwApp.ActiveDoc;
                IModelView modelView = (IModelView)modelDoc.GetFirstModelView();

                if (modelView.FrameState != (int)swWindowState_e.swWindowMinimized)
                {
                    docType = 5;
                }
            }

            mainCmdGroupID = 1;
            iSwApp.AddMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", docType);
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Create Cube@ZENREBEX-SolidWorks", -1, "MenuCallback", "MenuEnable", "Starts the notepad application");
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Show PMP@ZENREBEX-SolidWorks", -1, "ShowPMP", "PMPEnable", "Displays the User PropertyManagerPage");

            mainCmdGroupID = 2;
            iSwApp.AddMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", docType);
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Create Cube@ZENREBEX-SolidWorks", -1, "MenuCallback", "MenuEnable", "Starts the notepad application");
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Show PMP@ZENREBEX-SolidWorks", -1, "ShowPMP", "PMPEnable", "Displays the User PropertyManagerPage");

            mainCmdGroupID = 3;
            iSwApp.AddMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", docType);
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Create Cube@ZENREBEX-SolidWorks", -1, "MenuCallback", "MenuEnable", "Starts the notepad application");
            iSwApp.AddMenuItem2(mainCmdGroupID, addinID, "Show PMP@ZENREBEX-SolidWorks", -1, "ShowPMP", "PMPEnable", "Displays the User PropertyManagerPage");

            return true;
        }

        public bool RemoveMenus()
        {
            int mainCmdGroupID = -1;
            mainCmdGroupID = 0;
            iSwApp.RemoveMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", "");
            mainCmdGroupID = 1;
            iSwApp.RemoveMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", "");
            mainCmdGroupID = 2;
            iSwApp.RemoveMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", "");
            mainCmdGroupID = 3;
            iSwApp.RemoveMenu(mainCmdGroupID, "ZENREBEX-SolidWorks", "");
            return true;
        }

        public bool AddToolbar() 
        {
            return true;
        }

        public bool RemoveToolbar()
        {
            return true;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// AttachSwEvents runs first. The loop then walks the documents from GetFirstDocument
        /// through GetNext and gives each one not yet in openDocs a handler.
        /// </summary>
        public bool AttachEventHandlers()
        {
            AttachSwEvents();

            ModelDoc2 modDoc = (ModelDoc2)iSwApp.GetFirstDocument();
            while (modDoc != null)
            {
                if (!openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
                modDoc = (ModelDoc2)((IModelDoc2)modDoc).GetNext();
            }
            return true;
        }

        /// <summary>
        /// Returns false for null or for any type other than part, assembly or drawing. Returns
        /// true when a handler was added or one was already present.
        /// </summary>
        public bool AttachModelDocEventHandler(ModelDoc2 modDoc)
        {
            if (modDoc == null)
            {
                return false;
            }

            DocumentEventHandler docHandler = null;

            if (!openDocs.Contains(modDoc))
            {
                switch (((IModelDoc2)modDoc).GetType())
                {
                    case (int)swDocumentTypes_e.swDocPART:
                        docHandler = new PartEventHandler(modDoc, this);
                        break;
                    case (int)swDocumentTypes_e.swDocASSEMBLY:
                        docHandler = new AssemblyEventHandler(modDoc, this);
                        break;
                    case (int)swDocumentTypes_e.swDocDRAWING:
                        docHandler = new DrawingEventHandler(modDoc, this);
                        break;
                    default:
                        return false;
                }
                // The handler is attached before it is stored, so every entry in openDocs has been
                // through AttachEventHandlers.
                docHandler.AttachEventHandlers();
                openDocs.Add(modDoc, docHandler);
            }
            return true;
        }

        public bool DetachModelEventHandler(ModelDoc2 modDoc)
        {
            // Hashtable returns null for a key it does not hold, and Remove on such a key does
            // nothing.
            DocumentEventHandler docHandler = (DocumentEventHandler)openDocs[modDoc];
            openDocs.Remove(modDoc);
            modDoc = null;
            return true;
        }

        /// <summary>
        /// Application events are detached first, then each document handler. The entries
        /// themselves remain in openDocs.
        /// </summary>
        public bool DetachEventHandlers()
        {
            DetachSwEvents();

            DocumentEventHandler docHandler;
            int numKeys = openDocs.Count;
            object[] keys = new object[numKeys];
            // The keys are copied to an array, so the loop does not enumerate the table's own Keys
            // collection.
            openDocs.Keys.CopyTo(keys, 0);

            foreach (ModelDoc2 key in keys)
            {
                docHandler = (DocumentEventHandler)openDocs[key];
                docHandler.DetachEventHandlers();
                docHandler = null;
            }
            return true;
        }

        public int OnDocChange()
        {
            return 0;
        }

        public int OnDocLoad(string docTitle, string docPath)
        {
            // Documents are matched by title, so every untracked open document whose title equals
            // docTitle gets a handler.
            ModelDoc2 modDoc = (ModelDoc2)iSwApp.GetFirstDocument();
            while (modDoc != null)
            {
                if (((IModelDoc2)modDoc).GetTitle() == docTitle && !openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
                modDoc = (ModelDoc2)((IModelDoc2)modDoc).GetNext();
            }
            return 0;
        }

        public int OnFileNew(object newDoc, int docType, string templateName)
        {
            // The work is done on the active document (IActiveDoc2), not on the newDoc argument.
            InitShortDescription();
            return 0;
        }

        public int OnModelChange()
        {
            return 0;
        }

        public object GetSldWorks()
        {
            return iSwApp;
        }

        #endregion

        #region UI Callbacks

        /// <summary>
        /// Creates a part from the default part template and sketches a rectangle from (0,0,0) to
        /// (0.1,0.1,0.1). It then extrudes the sketch blind to a depth of 0.1, which gives a cube
        /// of 0.1 in SolidWorks model units (metres).
        /// </summary>
        public void MenuCallback()
        {            
            string defaultTemplate = iSwApp.GetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplatePart);

            IModelDoc2 itmpModelDoc = (IModelDoc2)iSwApp.NewDocument(defaultTemplate, (int)swDwgPaperSizes_e.swDwgPaperA2size, 0.0, 0.0);

            itmpModelDoc.InsertSketch2(true );
            itmpModelDoc.SketchRectangle(0.0, 0.0, 0, 0.1, 0.1, 0.1, false);

            IFeatureManager featMan = itmpModelDoc.FeatureManager;
            featMan.FeatureExtrusion(true, false, false, (int)swEndConditions_e.swEndCondBlind, (int)swEndConditions_e.swEndCondBlind, 0.1, 0.0, false, false, false, false, 0.0, 0.0, false, false, false, false, true, false, false); 
        }

        
        /// <summary>
        /// Returning 1 enables the menu items in every state.
        /// </summary>
        public int MenuEnable()
        {
            return 1;
        }

        public void ToolbarCallback0()
        {
        }

        public int ToolbarEnable0()
        {
            return 1;
        }

        public void ToolbarCallback1()
        {
        }

        public int ToolbarEnable1()
        {
            return 1;
        }

        public void ToolbarCallback2()
        {
        }

        public int ToolbarEnable2()
        {
            return 1;
        }
        #endregion

        #region Event Methods

        private void InitShortDescription()
        {
            IModelDoc2 mModelDoc = iSwApp.IActiveDoc2;

            string documentType = string.Empty;

            // Only assemblies and parts get the prompt; any other document type returns with
            // nothing changed.
            switch( mModelDoc.GetType() )
            {
                case (int)swDocumentTypes_e.swDocASSEMBLY: 
                    documentType = "assembly";
                    break;
                case (int)swDocumentTypes_e.swDocPART:
                    documentType = "part";
                    break;
                default:
                    return;
            }

            documentType = mZENREBEXJalvoVanUtil.GetDocumentType( documentType );

            InputBox mInputBox = new InputBox(); 

            // The caption key is "FRM" plus the form's Name, which gives "FRMInputBox". The
            // designer title "Short Description" is used as the fallback.
            string caption = mZENREBEXJalvoVanUtil.GetControlCaption( mZENREBEXJalvoVanUtil.ZENREBEXControlNameSpaceURI,
                "FRM" + mInputBox.Name, mInputBox.Text ); 

            string prompt = mZENREBEXJalvoVanUtil.GetShortDescriptionDialogPrompt( documentType );

            string shortDescription;

            // The loop repeats until the text is non-empty. The box starts filled with the
            // document title, so accepting it unchanged ends the loop whenever that title is
            // non-empty.
            do
            {
                shortDescription = mInputBox.Show( prompt, caption, mModelDoc.GetTitle() );
            }
            while ( shortDescription.Length == 0 );
            
            mModelDoc.SetTitle2( shortDescription );

            // If no property is mapped to the description attribute, this name is empty.
            string mPropertyName =  mZENREBEXJalvoVanUtil.GetShortDescriptionProperty();

            // The empty configuration name targets the document-level properties. When
            // AddCustomInfo3 returns false, set_CustomInfo2 writes the value over the existing
            // property.
            if(! mModelDoc.AddCustomInfo3 ("", mPropertyName, 
                (int)swCustomInfoType_e.swCustomInfoText, shortDescription) )
            {
                mModelDoc.set_CustomInfo2("", mPropertyName, shortDescription);
            }
        }

        /// <summary>
        /// Returns 0 on every path. A null model, or a drawing that already has a value in the
        /// description property, returns before anything is copied.
        /// </summary>
        public int mDrawingDoc_ViewCreatePreNotify( object modelDocBeingAdded )
        {
            IModelDoc2 mModelDoc = (IModelDoc2)modelDocBeingAdded;

            if( mModelDoc == null )
            {
                return 0; 
            }

            string title = mModelDoc.GetTitle(); 

            IModelDoc2 mDrawingDoc = (IModelDoc2)miDrawingDoc;

            if( mDrawingDoc.get_CustomInfo2("", mZENREBEXJalvoVanUtil.GetShortDescriptionProperty()).Length > 0 )
            {
                return 0; 
            }

            // The model's active configuration is where the configuration-specific values are read
            // from.
            string mConfigurationName = mModelDoc.ConfigurationManager.ActiveConfiguration.Name;

            NameValueCollection mPropertyPairs = mZENREBEXJalvoVanUtil.GetCustomPropertyPairs();

            // In each pair, the key names the drawing property to write and the value names the
            // model property to read. For example, pair A → x copies the model's x into the
            // drawing's A, adding the property or overwriting it.
            for( int i = 0; i < mPropertyPairs.Count; i++ )
            {
                string mSourcePropertyName = mPropertyPairs.GetKey( i );
                string mTargetPropertyName = mPropertyPairs.Get( i );

                if( !mDrawingDoc.AddCustomInfo3 ( "", mSourcePropertyName  , (int)swCustomInfoType_e.swCustomInfoText, mModelDoc.get_CustomInfo2("", mTargetPropertyName) ) )
                {
                    mDrawingDoc.set_CustomInfo2("", mSourcePropertyName, mModelDoc.get_CustomInfo2("", mTargetPropertyName));                
                }
            }

            mPropertyPairs = mZENREBEXJalvoVanUtil.GetConfigurationSpecificPropertyPairs();

            for( int i = 0; i < mPropertyPairs.Count; i++ )
            {
                string mSourcePropertyName = mPropertyPairs.GetKey( i );
                string mTargetPropertyName = mPropertyPairs.Get( i ); 

                // The values are read from the model's active configuration but written to the
                // drawing's document-level properties.
                if( !mDrawingDoc.AddCustomInfo3 ( "", mSourcePropertyName  , 
                    (int)swCustomInfoType_e.swCustomInfoText, mModelDoc.get_CustomInfo2( mConfigurationName, mTargetPropertyName) ) )
                {
                    mDrawingDoc.set_CustomInfo2("", mSourcePropertyName, mModelDoc.get_CustomInfo2(mConfigurationName, mTargetPropertyName) );                
                }
            }

            return 0;
        }

        #endregion
    }
}
