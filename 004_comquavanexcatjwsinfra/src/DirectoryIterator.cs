/*
 * Walks a directory tree depth-first, returning each entry, directories included, in the order
 * File.list gave the names. When nextFile returns a directory, it also creates a child iterator
 * for that directory. Later calls drain the child before moving on to the next entry of the
 * parent. For example, a root holding directory "a" with file "x", then file "b", yields a, a/x,
 * b.
 */
using System.IO;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra
{
    using File = java.io.File;
    using IllegalArgumentException = java.lang.IllegalArgumentException;
    using IllegalStateException = java.lang.IllegalStateException;
    using NullPointerException = java.lang.NullPointerException;
    using String = System.String;
    public class DirectoryIterator
    {
        private File _directory;
        private File[] _directoryContents;
        private int index;
        private DirectoryIterator _subdirectoryIterator;

        public DirectoryIterator(File directory)
        {
            // A null argument throws NullPointerException. A path that does not exist or is not a
            // directory throws IllegalArgumentException.
            if (directory == null)
                throw new NullPointerException();
            if (!directory.exists() || !directory.isDirectory())
                throw new IllegalArgumentException();

            _directory = directory;
            String[] fileList = directory.list();
            // File.list returns null when the directory cannot be read, so an unreadable directory
            // is iterated as empty.
            if (fileList == null)
                fileList = new String[0];
            _directoryContents = new File[fileList.Length];
            for (int i = 0; i < fileList.Length; i++)
                _directoryContents[i] = new File(_directory, fileList[i]);
        }

        public virtual bool hasNextFile()
        {
            // True while this level has unread entries or the active child iterator still has
            // files.
            return !(_directoryContents == null || index >= _directoryContents.Length) || (_subdirectoryIterator != null && _subdirectoryIterator.hasNextFile()) ? true : false;
        }

        public virtual File nextFile()
        {
            if (_subdirectoryIterator != null)
            {
                if (_subdirectoryIterator.hasNextFile())
                    return _subdirectoryIterator.nextFile();
                // An exhausted child is dropped before this level's next entry is read.
                _subdirectoryIterator = null;
            }

            if (!hasNextFile())
                throw new IllegalStateException();

            File nextFile = _directoryContents[index];
            // The child iterator is created when the directory itself is returned, so its contents
            // come right after it.
            if (nextFile.isDirectory())
                _subdirectoryIterator = new DirectoryIterator(nextFile);
            index++;
            return nextFile;
        }
    }
}
