// Replacement for the Microsoft Scripting Runtime (scrrun.dll) interop as the parts use it: the file
// system object, text streams and the scripting dictionary, working on the real file system.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace JalvoVan.Std.Interop.Microsoft.scrrun
{
    public interface ITextStream { void Close(); }

    [ComImport, Guid("53BAD8C1-E718-11CF-893D-00A0C9054228"), CoClass(typeof(TextStreamClass))]
    public interface TextStream : ITextStream { }

    public class TextStreamClass : TextStream
    {
        readonly StreamWriter writer;
        public TextStreamClass() { }
        internal TextStreamClass(StreamWriter writer) { this.writer = writer; }
        public void Close() { if (writer != null) writer.Dispose(); }
    }

    public interface IFileSystem
    {
        bool FileExists(string fileSpec);
        TextStream CreateTextFile(string fileName, bool overwrite, bool unicode);
    }

    [ComImport, Guid("0D43FE01-F093-11CF-8940-00A0C9054228"), CoClass(typeof(FileSystemObjectClass))]
    public interface FileSystemObject : IFileSystem { }

    public class FileSystemObjectClass : FileSystemObject
    {
        public bool FileExists(string fileSpec) { return File.Exists(fileSpec); }

        /// <summary>Creates the file; an existing one is replaced only with overwrite, else an IOException.</summary>
        public TextStream CreateTextFile(string fileName, bool overwrite, bool unicode)
        {
            FileStream fs = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write);
            return new TextStreamClass(new StreamWriter(fs, unicode ? Encoding.Unicode : Encoding.Default));
        }
    }

    public interface IDictionary
    {
        int Count { get; }
        void Add(ref object key, ref object item);
    }

    [ComImport, Guid("42C642C1-97E1-11CF-978F-00A02463E06F"), CoClass(typeof(DictionaryClass))]
    public interface Dictionary : IDictionary { }

    /// <summary>Items by key in the order added; adding a key twice throws, as the scripting dictionary does.</summary>
    public class DictionaryClass : Dictionary, IEnumerable
    {
        readonly System.Collections.Specialized.OrderedDictionary items = new System.Collections.Specialized.OrderedDictionary();
        public int Count { get { return items.Count; } }
        public void Add(ref object key, ref object item)
        {
            if (items.Contains(key)) throw new ArgumentException("This key is already associated with an element of this collection");
            items.Add(key, item);
        }
        public object this[object key] { get { return items[key]; } }
        public IEnumerator GetEnumerator() { return items.Keys.GetEnumerator(); }
    }
}
