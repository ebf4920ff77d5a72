// Stand-in for the PLM client (SmartIXFConverter COM server): the file/component package (IXF) that
// CAD integrations exchange. Written here as an XML document holding the file objects, the links
// between them and the embedded files' contents; read back, the embedded files are extracted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter
{
    public enum ExtractionLocationDefinitionEnum { ixfextTemporaryLocal = 0, ixfextSourceLocation = 1 }

    public interface ISmFileComponentObjectInternal
    {
        string Id { get; }
        string FileName { get; set; }
        string FileId { get; set; }
        string ComponentName { get; set; }
        int FileVersion { get; set; }
        bool IsEmbedded { get; set; }
        string SourceFile { get; set; }
        string FileState { get; set; }
        string IntegrationBehavior { get; set; }
    }

    public class SmFileComponentObjectInternalClass : ISmFileComponentObjectInternal
    {
        public string Id { get; set; }
        public string FileName { get; set; }
        public string FileId { get; set; } = string.Empty;
        public string ComponentName { get; set; }
        public int FileVersion { get; set; }
        public bool IsEmbedded { get; set; }
        public string SourceFile { get; set; }
        public string FileState { get; set; }
        public string IntegrationBehavior { get; set; }
    }

    public interface ISmFileComponentObjectsInternal
    {
        int Count { get; }
        ISmFileComponentObjectInternal this[int index] { get; }
        List<string> RootItems { get; }
        ISmFileComponentObjectInternal Add(string id);
    }

    public class SmFileComponentObjectsInternalClass : List<ISmFileComponentObjectInternal>, ISmFileComponentObjectsInternal
    {
        public List<string> RootItems { get; } = new List<string>();
        public ISmFileComponentObjectInternal Add(string id)
        {
            SmFileComponentObjectInternalClass o = new SmFileComponentObjectInternalClass { Id = id };
            base.Add(o);
            return o;
        }
    }

    public interface ISmFileComponentLinkInternal { string ParentId { get; set; } string ChildId { get; set; } }
    public class SmFileComponentLinkInternalClass : ISmFileComponentLinkInternal { public string ParentId { get; set; } public string ChildId { get; set; } }

    public interface ISmFileComponentLinksInternal { int Count { get; } ISmFileComponentLinkInternal this[int index] { get; } ISmFileComponentLinkInternal Add(); }
    public class SmFileComponentLinksInternalClass : List<ISmFileComponentLinkInternal>, ISmFileComponentLinksInternal
    {
        public ISmFileComponentLinkInternal Add() { SmFileComponentLinkInternalClass l = new SmFileComponentLinkInternalClass(); base.Add(l); return l; }
    }

    public interface ISmFileComponentsInfoInternal
    {
        ISmFileComponentObjectsInternal FileComponentObjects { get; }
        ISmFileComponentLinksInternal FileComponentLinks { get; }
    }

    [ComImport, Guid("C8FAB9E1-43FF-11D2-BD22-00104B27975F"), CoClass(typeof(SmFileComponentsInfoInternalClass))]
    public interface SmFileComponentsInfoInternal : ISmFileComponentsInfoInternal { }

    /// <summary>
    /// Unlike a type-library import, where this coclass is a COM class that the runtime activates
    /// from the registered server, here it and the writer and reader classes below are plain
    /// managed classes, so new SmFileComponentsInfoInternal() and the like build them in-process
    /// with no registration.
    /// </summary>
    public class SmFileComponentsInfoInternalClass : SmFileComponentsInfoInternal
    {
        public ISmFileComponentObjectsInternal FileComponentObjects { get; } = new SmFileComponentObjectsInternalClass();
        public ISmFileComponentLinksInternal FileComponentLinks { get; } = new SmFileComponentLinksInternalClass();
    }

    public interface ISmFileComponentsInfoWriterInternal { bool ConvertToIXF(SmFileComponentsInfoInternal info, string fileName); }

    [ComImport, Guid("C8FAB9E2-43FF-11D2-BD22-00104B27975F"), CoClass(typeof(SmFileComponentsInfoWriterInternalClass))]
    public interface SmFileComponentsInfoWriterInternal : ISmFileComponentsInfoWriterInternal { }

    public class SmFileComponentsInfoWriterInternalClass : SmFileComponentsInfoWriterInternal
    {
        /// <summary>Writes the package; false when an embedded source file is missing.</summary>
        public bool ConvertToIXF(SmFileComponentsInfoInternal info, string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("IXF");
            doc.AppendChild(root);
            for (int i = 0; i < info.FileComponentObjects.Count; i++)
            {
                ISmFileComponentObjectInternal o = info.FileComponentObjects[i];
                XmlElement e = doc.CreateElement("File");
                e.SetAttribute("Id", o.Id); e.SetAttribute("FileName", o.FileName); e.SetAttribute("FileId", o.FileId);
                e.SetAttribute("ComponentName", o.ComponentName); e.SetAttribute("FileVersion", o.FileVersion.ToString());
                e.SetAttribute("FileState", o.FileState); e.SetAttribute("IntegrationBehavior", o.IntegrationBehavior);
                e.SetAttribute("Root", info.FileComponentObjects.RootItems.Contains(o.Id) ? "1" : "0");
                if (o.IsEmbedded)
                {
                    if (o.SourceFile == null || !File.Exists(o.SourceFile)) return false;
                    e.InnerText = Convert.ToBase64String(File.ReadAllBytes(o.SourceFile));
                }
                root.AppendChild(e);
            }
            for (int i = 0; i < info.FileComponentLinks.Count; i++)
            {
                XmlElement e = doc.CreateElement("Link");
                e.SetAttribute("Parent", info.FileComponentLinks[i].ParentId);
                e.SetAttribute("Child", info.FileComponentLinks[i].ChildId);
                root.AppendChild(e);
            }
            doc.Save(fileName);
            return true;
        }
    }

    public interface ISmFileComponentsInfoReaderInternal { ISmFileComponentsInfoInternal ConvertFromIXF(string fileName, string outputPath, ExtractionLocationDefinitionEnum location); }

    [ComImport, Guid("C8FAB9E3-43FF-11D2-BD22-00104B27975F"), CoClass(typeof(SmFileComponentsInfoReaderInternalClass))]
    public interface SmFileComponentsInfoReaderInternal : ISmFileComponentsInfoReaderInternal { }

    public class SmFileComponentsInfoReaderInternalClass : SmFileComponentsInfoReaderInternal
    {
        /// <summary>Reads a package; embedded files go to outputPath and become each object's SourceFile.</summary>
        public ISmFileComponentsInfoInternal ConvertFromIXF(string fileName, string outputPath, ExtractionLocationDefinitionEnum location)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            SmFileComponentsInfoInternalClass info = new SmFileComponentsInfoInternalClass();
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("File"))
            {
                ISmFileComponentObjectInternal o = info.FileComponentObjects.Add(e.GetAttribute("Id"));
                o.FileName = e.GetAttribute("FileName"); o.FileId = e.GetAttribute("FileId"); o.ComponentName = e.GetAttribute("ComponentName");
                o.FileVersion = int.Parse(e.GetAttribute("FileVersion")); o.FileState = e.GetAttribute("FileState"); o.IntegrationBehavior = e.GetAttribute("IntegrationBehavior");
                if (e.GetAttribute("Root") == "1") info.FileComponentObjects.RootItems.Add(o.Id);
                if (e.InnerText.Length > 0)
                {
                    Directory.CreateDirectory(outputPath);
                    o.SourceFile = Path.Combine(outputPath, o.FileName);
                    File.WriteAllBytes(o.SourceFile, Convert.FromBase64String(e.InnerText));
                    o.IsEmbedded = true;
                }
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Link"))
            {
                ISmFileComponentLinkInternal l = info.FileComponentLinks.Add();
                l.ParentId = e.GetAttribute("Parent"); l.ChildId = e.GetAttribute("Child");
            }
            return info;
        }
    }
}
