// Stand-in for AutoCAD's application and drawings (ProgIDs "AutoCad.Application", "AutoCad.Drawing"; interfaces
// IAcadApplication, IAcadDocuments, AcadDocuments): one in-process AutoCAD whose open drawings are kept in memory.
// A drawing holds the file's bytes from when it was opened and writes them back on Save. GetInterfaceObject creates a
// COM server of an add-in by ProgID the way the job server finds it: <ProgID's first part>.dll holding a type of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AutoCad
{
    public interface IAcadApplication
    {
        string Name { get; }
        string Version { get; }
        Drawing ActiveDocument { get; }
        AcadDocuments Documents { get; }
        object GetInterfaceObject(string ProgID);
    }

    public interface IAcadDocuments
    {
        int Count { get; }
        Drawing Open(string Name, object ReadOnly, object Password);
    }
    public interface AcadDocuments : IAcadDocuments { }

    public class Application : IAcadApplication
    {
        readonly DocumentsClass documents;
        public Application() { documents = new DocumentsClass(this); }
        public string Name { get { return "AutoCAD"; } }
        /// <summary>
        /// A fixed version string in this stub, where AutoCAD reports the version of the
        /// installation that is running.
        /// </summary>
        public string Version { get { return "17.0"; } }
        public Drawing ActiveDocument { get; internal set; }
        public AcadDocuments Documents { get { return documents; } }

        public object GetInterfaceObject(string ProgID)
        {
            Type t = null;
            string dll = ProgID.Substring(0, ProgID.IndexOf('.') < 0 ? ProgID.Length : ProgID.IndexOf('.')) + ".dll";
            // This stub first looks for an assembly named after the ProgID's first part in the
            // working directory and loads that type from it. AutoCAD resolves the ProgID only
            // through the COM registration.
            if (File.Exists(dll)) t = Assembly.LoadFrom(dll).GetType(ProgID);
            if (t == null) t = Type.GetTypeFromProgID(ProgID);
            if (t == null) throw new COMException("Problem in loading application " + ProgID, unchecked((int)0x80040154));
            return Activator.CreateInstance(t);
        }
    }

    internal class DocumentsClass : AcadDocuments
    {
        readonly Application app;
        internal readonly List<Drawing> Items = new List<Drawing>();
        internal DocumentsClass(Application app) { this.app = app; }
        public int Count { get { return Items.Count; } }

        public Drawing Open(string Name, object ReadOnly, object Password)
        {
            string file = Path.GetFullPath(Name);
            if (!File.Exists(file)) throw new COMException("Error opening " + Name, unchecked((int)0x80020009));
            Drawing d = new Drawing(this, file, File.ReadAllBytes(file), ReadOnly is bool && (bool)ReadOnly);
            Items.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        internal void Closed(Drawing d)
        {
            Items.Remove(d);
            if (app.ActiveDocument == d) app.ActiveDocument = Items.Count == 0 ? null : Items[Items.Count - 1];
        }
    }

    public class Drawing
    {
        readonly DocumentsClass owner;
        readonly byte[] content;
        internal Drawing(DocumentsClass owner, string fullName, byte[] content, bool readOnly)
        {
            this.owner = owner; FullName = fullName; this.content = content; ReadOnly = readOnly; Saved = true;
        }
        public string FullName { get; private set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        public bool ReadOnly { get; private set; }
        public bool Saved { get; set; }

        public void Save()
        {
            if (ReadOnly) throw new COMException("Drawing is read-only: " + FullName, unchecked((int)0x80020009));
            // Save writes back the bytes read when the drawing was opened, because this stub never
            // changes a drawing's content. AutoCAD saves the drawing as it is in memory.
            File.WriteAllBytes(FullName, content);
            Saved = true;
        }

        public void Close(object SaveChanges, object FileName)
        {
            // The FileName argument is ignored in this stub, so a drawing is only ever saved to
            // the path it was opened from.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            owner.Closed(this);
        }
    }
}
