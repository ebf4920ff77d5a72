// Stand-in for SolidWorks' application object (SolidWorks.Interop.sldworks ISldWorks, SldWorks, SldWorksClass):
// open documents, add-in callbacks, menus and user preferences kept in memory, with the application events an add-in
// subscribes to. CallBack("Module@Function", ...) calls that public method on an add-in registered by SetAddinCallbackInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public delegate int DSldWorksEvents_ActiveDocChangeNotifyEventHandler();
    public delegate int DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler();
    public delegate int DSldWorksEvents_FileNewNotify2EventHandler(object NewDoc, int DocType, string TemplateName);
    public delegate int DSldWorksEvents_DocumentLoadNotify2EventHandler(string docTitle, string docPath);

    public interface ISldWorks
    {
        object ActiveDoc { get; }
        IModelDoc2 IActiveDoc2 { get; }
        bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie);
        int AddMenu(int DocumentType, string Menu, int Position);
        int AddMenuItem2(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString);
        bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule);
        object GetFirstDocument();
        string GetUserPreferenceStringValue(int UserPreferenceValue);
        bool SetUserPreferenceStringValue(int UserPreferenceValue, string Value);
        object NewDocument(string TemplateName, int PaperSize, double Width, double Height);
        object GetOpenDocumentByName(string DocumentName);
        void DocumentVisible(bool Visible, int Type);
        ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings);
        ModelDoc2 OpenDoc4(string FileName, int Type, int Options, string Configuration, ref int Error);
        void QuitDoc(string Name);
        int CallBack(string CallBackFunc, int DefaultRetVal, string CallBackArgs);
    }

    public interface SldWorks : ISldWorks
    {
        event DSldWorksEvents_ActiveDocChangeNotifyEventHandler ActiveDocChangeNotify;
        event DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler ActiveModelDocChangeNotify;
        event DSldWorksEvents_FileNewNotify2EventHandler FileNewNotify2;
        event DSldWorksEvents_DocumentLoadNotify2EventHandler DocumentLoadNotify2;
    }

    public class SldWorksClass : SldWorks
    {
        internal readonly List<ModelDocClass> Docs = new List<ModelDocClass>();
        readonly Dictionary<int, object> callbacks = new Dictionary<int, object>();
        readonly Dictionary<int, string> preferences = new Dictionary<int, string>();
        readonly HashSet<int> hiddenTypes = new HashSet<int>();
        ModelDocClass active;
        int newCount;

        /// <summary>Menus and menu items the add-ins added, as "docType|menu" and "docType|item|callback".</summary>
        public readonly List<string> Menus = new List<string>();

        public event DSldWorksEvents_ActiveDocChangeNotifyEventHandler ActiveDocChangeNotify;
        public event DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler ActiveModelDocChangeNotify;
        public event DSldWorksEvents_FileNewNotify2EventHandler FileNewNotify2;
        public event DSldWorksEvents_DocumentLoadNotify2EventHandler DocumentLoadNotify2;

        public object ActiveDoc { get { return active; } }
        public IModelDoc2 IActiveDoc2 { get { return active; } }

        public bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie) { callbacks[Cookie] = AddinCallbacks; return true; }

        public int AddMenu(int DocumentType, string Menu, int Position) { Menus.Add(DocumentType + "|" + Menu); return Menus.Count; }

        public int AddMenuItem2(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString)
        {
            Menus.Add(DocumentType + "|" + MenuItem + "|" + MenuCallback);
            return Menus.Count;
        }

        public bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule)
        {
            return Menus.RemoveAll(m => m.StartsWith(DocType + "|") && m.Split('|')[1].EndsWith(MenuItemString)) > 0;
        }

        public object GetFirstDocument() { return Docs.Count == 0 ? null : Docs[0]; }

        /// <summary>
        /// An unset preference gives "" in this stub, and the values live only in this object for
        /// this process. SolidWorks instead keeps user preferences persistently and has default
        /// values.
        /// </summary>
        public string GetUserPreferenceStringValue(int UserPreferenceValue) { string v; return preferences.TryGetValue(UserPreferenceValue, out v) ? v : ""; }
        public bool SetUserPreferenceStringValue(int UserPreferenceValue, string Value) { preferences[UserPreferenceValue] = Value; return true; }

        /// <summary>A new unsaved document; its kind follows the template's extension (.prtdot, .asmdot, .drwdot).</summary>
        public object NewDocument(string TemplateName, int PaperSize, double Width, double Height)
        {
            string ext = Path.GetExtension(TemplateName ?? "").ToLowerInvariant();
            int type = ext.StartsWith(".asm") ? (int)swDocumentTypes_e.swDocASSEMBLY : ext.StartsWith(".drw") ? (int)swDocumentTypes_e.swDocDRAWING : (int)swDocumentTypes_e.swDocPART;
            string title = (type == 2 ? "Assem" : type == 3 ? "Draw" : "Part") + (++newCount);
            ModelDocClass doc = Add(type, null, title);
            if (FileNewNotify2 != null) FileNewNotify2(doc, type, TemplateName);
            return doc;
        }

        /// <summary>An open document by title or path, else null.</summary>
        public object GetOpenDocumentByName(string DocumentName)
        {
            return Docs.Find(d => string.Equals(d.GetTitle(), DocumentName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(d.GetPathName(), DocumentName, StringComparison.OrdinalIgnoreCase));
        }

        public void DocumentVisible(bool Visible, int Type) { if (Visible) hiddenTypes.Remove(Type); else hiddenTypes.Add(Type); }

        /// <summary>Opens a file that exists (an open one is returned as it is). Properties saved earlier in this
        /// process under that path come back; the file's bytes are not read.</summary>
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            Errors = 0; Warnings = 0;
            ModelDocClass doc = (ModelDocClass)GetOpenDocumentByName(FileName);
            if (doc != null) { Activate(doc); return doc; }
            if (!File.Exists(FileName)) { Errors = (int)swFileLoadError_e.swFileNotFoundError; return null; }
            doc = Add(Type, Path.GetFullPath(FileName), Path.GetFileName(FileName));
            doc.ReadOnly = (Options & (int)swOpenDocOptions_e.swOpenDocOptions_ReadOnly) != 0;
            doc.Restore();
            if (!string.IsNullOrEmpty(Configuration)) doc.ConfigurationManager.Activate(Configuration);
            if (DocumentLoadNotify2 != null) DocumentLoadNotify2(doc.GetTitle(), doc.GetPathName());
            return doc;
        }

        public ModelDoc2 OpenDoc4(string FileName, int Type, int Options, string Configuration, ref int Error)
        {
            int warnings = 0;
            return OpenDoc6(FileName, Type, Options, Configuration, ref Error, ref warnings);
        }

        public void QuitDoc(string Name) { ModelDocClass d = (ModelDocClass)GetOpenDocumentByName(Name); if (d != null) d.Quit(); }

        /// <summary>Calls Function (from "Module@Function") on the registered add-in that has it, with CallBackArgs when
        /// it takes an argument; DefaultRetVal when no add-in has it.</summary>
        public int CallBack(string CallBackFunc, int DefaultRetVal, string CallBackArgs)
        {
            string function = CallBackFunc.Substring(CallBackFunc.IndexOf('@') + 1);
            foreach (object addin in callbacks.Values)
            {
                MethodInfo m = addin.GetType().GetMethod(function);
                if (m == null) continue;
                object r = m.Invoke(addin, m.GetParameters().Length == 0 ? null : new object[] { CallBackArgs });
                return r == null ? 0 : Convert.ToInt32(r);
            }
            return DefaultRetVal;
        }

        ModelDocClass Add(int type, string path, string title)
        {
            ModelDocClass doc = type == (int)swDocumentTypes_e.swDocASSEMBLY ? new AssemblyDocClass(this, path, title)
                : type == (int)swDocumentTypes_e.swDocDRAWING ? (ModelDocClass)new DrawingDocClass(this, path, title) : new PartDocClass(this, path, title);
            doc.Visible = !hiddenTypes.Contains(type);
            Docs.Add(doc);
            Activate(doc);
            return doc;
        }

        internal void Activate(ModelDocClass doc)
        {
            if (active == doc) return;
            active = doc;
            Changed();
        }

        void Changed()
        {
            if (ActiveDocChangeNotify != null) ActiveDocChangeNotify();
            if (ActiveModelDocChangeNotify != null) ActiveModelDocChangeNotify();
        }

        internal void Closed(ModelDocClass doc)
        {
            Docs.Remove(doc);
            if (active == doc) { active = Docs.Count == 0 ? null : Docs[Docs.Count - 1]; Changed(); }
        }

        internal ModelDocClass Next(ModelDocClass doc) { int i = Docs.IndexOf(doc); return i < 0 || i + 1 >= Docs.Count ? null : Docs[i + 1]; }
    }
}
