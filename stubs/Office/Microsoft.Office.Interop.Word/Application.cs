// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word Application, ApplicationClass, Documents,
// Document, Template, Dialogs): one in-process "Word" holding its documents and their custom properties, its menus, dialogs
// and the normal template in memory, and raising the document events an add-in listens to. A saved document is written as a
// small XML file of its custom properties that Open reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdWordDialog { wdDialogFileSaveAs = 84 }

    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);

    public interface Application
    {
        string Name { get; }
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Documents Documents { get; }
        Document ActiveDocument { get; }
        Template NormalTemplate { get; }
        CommandBars CommandBars { get; }
        Dialogs Dialogs { get; }
        LanguageSettings LanguageSettings { get; }
        void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null);
        event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            Documents = new Documents(this);
            NormalTemplate = new Template { FullName = "Normal.dot", Saved = true };
            LanguageSettings = new LanguageSettings();
            DisplayAlerts = true;
            Dialogs = new Dialogs(this);
            CommandBars = new CommandBars("Menu Bar");
            CommandBarPopup file = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, 30002);
            file.Caption = "&File";
            file.Controls.Add(MsoControlType.msoControlButton, 748).Caption = "Save &As...";
            CommandBarPopup help = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, 30010);
            help.Caption = "&Help";
            help.Controls.Add(MsoControlType.msoControlButton, 927).Caption = "&About Microsoft Word";
        }

        public string Name { get { return "Microsoft Word"; } }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool Quitted { get; private set; }
        public Documents Documents { get; private set; }
        /// <summary>
        /// With no document open this gives null, whereas Word raises a COM error saying the
        /// command is not available because no document is open.
        /// </summary>
        public Document ActiveDocument { get { return Documents.Active; } }
        public Template NormalTemplate { get; private set; }
        public CommandBars CommandBars { get; private set; }
        public Dialogs Dialogs { get; private set; }
        public LanguageSettings LanguageSettings { get; private set; }

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

        internal void OnOpen(Document d, bool opened)
        {
            if (opened && DocumentOpen != null) DocumentOpen(d);
            if (DocumentChange != null) DocumentChange();
        }
        internal bool OnBeforeClose(Document d) { bool cancel = false; if (DocumentBeforeClose != null) DocumentBeforeClose(d, ref cancel); return cancel; }
        internal void OnChange() { if (DocumentChange != null) DocumentChange(); }

        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            // Quit only closes the documents and sets Quitted, and nothing here prompts for
            // unsaved changes, whatever DisplayAlerts holds.
            foreach (Document d in new List<Document>(Documents.Items)) d.Close(SaveChanges);
            Quitted = true;
        }
    }

    public class Dialogs
    {
        readonly ApplicationClass app;
        readonly Dictionary<WdWordDialog, Dialog> items = new Dictionary<WdWordDialog, Dialog>();
        internal Dialogs(ApplicationClass app) { this.app = app; }
        public Dialog this[WdWordDialog Index]
        {
            get { Dialog d; if (!items.TryGetValue(Index, out d)) items[Index] = d = new Dialog(app); return d; }
        }
    }

    /// <summary>A built-in dialog (File Save As). Nobody sits at this Word: the host plays the user by setting
    /// FileNameToEnter, and left null the user cancels. Show saves the active document there and returns -1, or 0 on cancel.</summary>
    public class Dialog
    {
        readonly ApplicationClass app;
        internal Dialog(ApplicationClass app) { this.app = app; }
        public string FileNameToEnter;

        public int Show(object TimeOut = null)
        {
            if (FileNameToEnter == null) return 0;
            app.ActiveDocument.SaveAs(FileNameToEnter);
            return -1;
        }
    }

    public class Template
    {
        public string FullName { get; internal set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        public bool Saved { get; set; }
    }

    public class Documents : IEnumerable
    {
        readonly ApplicationClass app;
        internal readonly List<Document> Items = new List<Document>();
        internal Documents(ApplicationClass app) { this.app = app; }
        internal Document Active { get { return Items.Count == 0 ? null : Items[Items.Count - 1]; } }
        public int Count { get { return Items.Count; } }
        public Document this[object Index] { get { return Index is string ? Items.Find(d => d.Name == (string)Index) : Items[Convert.ToInt32(Index) - 1]; } }

        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            Document d = new Document(app, null, "Document" + (Items.Count + 1));
            Items.Add(d);
            app.OnOpen(d, false);
            return d;
        }

        /// <summary>Opens a file; one this stand-in saved gives back its custom properties.</summary>
        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null)
        {
            string file = Path.GetFullPath((string)FileName);
            if (!File.Exists(file)) throw new System.Runtime.InteropServices.COMException("This file could not be found. (" + file + ")", unchecked((int)0x800A1436));
            Document d = Items.Find(x => string.Equals(x.FullName, file, StringComparison.OrdinalIgnoreCase));
            if (d != null) { Items.Remove(d); Items.Add(d); app.OnChange(); return d; }
            d = new Document(app, file, null) { ReadOnly = ReadOnly is bool && (bool)ReadOnly };
            d.Load();
            Items.Add(d);
            app.OnOpen(d, true);
            return d;
        }

        internal void Remove(Document d) { Items.Remove(d); app.OnChange(); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Document
    {
        readonly ApplicationClass app;
        readonly string docName;
        internal Document(ApplicationClass app, string fullName, string name)
        {
            this.app = app; FullName = fullName; docName = name; Saved = true;
            CustomDocumentProperties = new DocumentProperties();
        }
        public string FullName { get; private set; }
        public string Name { get { return FullName == null ? docName : System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return FullName == null ? "" : System.IO.Path.GetDirectoryName(FullName); } }
        public bool ReadOnly { get; internal set; }
        public bool Saved { get; set; }
        public object CustomDocumentProperties { get; private set; }
        public Application Application { get { return app; } }

        public void Activate() { app.Documents.Remove(this); app.Documents.Items.Add(this); app.OnChange(); }

        /// <summary>
        /// A document never saved is written into the current directory under its name plus .doc,
        /// whereas Word's Save on such a document asks for a file name through the Save As dialog.
        /// </summary>
        public void Save() { if (FullName == null) SaveAs(System.IO.Path.Combine(Environment.CurrentDirectory, Name + ".doc")); else SaveAs(FullName); }

        public void SaveAs(object FileName = null, object FileFormat = null, object LockComments = null, object Password = null,
            object AddToRecentFiles = null, object WritePassword = null, object ReadOnlyRecommended = null, object EmbedTrueTypeFonts = null,
            object SaveNativePictureFormat = null, object SaveFormsData = null, object SaveAsAOCELetter = null)
        {
            string file = System.IO.Path.GetFullPath((string)FileName);
            if (ReadOnly && string.Equals(file, FullName, StringComparison.OrdinalIgnoreCase))
                throw new System.Runtime.InteropServices.COMException("This file is read-only.", unchecked((int)0x800A1066));
            // Only the custom properties are written, as XML. FileFormat, Password and every other
            // argument are ignored, whereas Word writes the document's content in the requested
            // format.
            using (XmlWriter w = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("document");
                foreach (DocumentProperty p in (DocumentProperties)CustomDocumentProperties)
                {
                    w.WriteStartElement("property");
                    w.WriteAttributeString("name", p.get_Name());
                    w.WriteAttributeString("type", ((int)p.get_Type()).ToString());
                    w.WriteString(Convert.ToString(p.get_Value(), System.Globalization.CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            FullName = file; Saved = true; ReadOnly = false;
        }

        internal void Load()
        {
            XmlDocument x = new XmlDocument();
            try { x.Load(FullName); } catch (XmlException) { return; }
            if (x.DocumentElement.Name != "document") return;
            DocumentProperties props = (DocumentProperties)CustomDocumentProperties;
            foreach (XmlElement p in x.DocumentElement.SelectNodes("property"))
            {
                MsoDocProperties type = (MsoDocProperties)int.Parse(p.GetAttribute("type"));
                object value = p.InnerText;
                if (type == MsoDocProperties.msoPropertyTypeNumber) value = int.Parse(p.InnerText);
                else if (type == MsoDocProperties.msoPropertyTypeFloat) value = double.Parse(p.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                else if (type == MsoDocProperties.msoPropertyTypeBoolean) value = bool.Parse(p.InnerText);
                else if (type == MsoDocProperties.msoPropertyTypeDate) value = DateTime.Parse(p.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                props.Add(p.GetAttribute("name"), false, type, value);
            }
        }

        /// <summary>Closes the document unless a DocumentBeforeClose handler cancels; SaveChanges true saves first.</summary>
        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            if (app.OnBeforeClose(this)) return;
            // Only a bool true saves first. An omitted argument neither saves nor prompts, even
            // for an unsaved document, whereas Word by default prompts to save changes.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            app.Documents.Remove(this);
        }
    }
}
