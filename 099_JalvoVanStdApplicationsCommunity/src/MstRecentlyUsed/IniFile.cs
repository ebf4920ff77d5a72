using System.Collections.Generic;
using System.IO;

namespace JalvoVan.Std.Applications.CommunityWorkspace.MstRecentlyUsed
{
    /// <summary>
    /// An INI file read and written one value at a time: Value reads the Key of the Section in the file
    /// at Path (empty when absent) and writing it creates the file, section or key as needed.
    /// </summary>
    public class IniFile
    {
        public string Path;
        public string Section;
        public string Key;

        private List<string> ReadLines()
        {
            return File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
        }

        private static bool IsSection(string line)
        {
            line = line.Trim();
            return line.StartsWith("[") && line.EndsWith("]");
        }

        /// <summary>The index of the section's header line, or -1.</summary>
        private int FindSection(List<string> lines)
        {
            return lines.FindIndex(l => IsSection(l) && string.Equals(l.Trim().Trim('[', ']'), Section, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The index of the key's line in the section starting at start, or -1.</summary>
        private int FindKey(List<string> lines, int start)
        {
            for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), Key, System.StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public string Value
        {
            get
            {
                List<string> lines = ReadLines();
                int section = FindSection(lines);
                int key = section < 0 ? -1 : FindKey(lines, section);
                return key < 0 ? string.Empty : lines[key].Substring(lines[key].IndexOf('=') + 1).Trim();
            }
            set
            {
                List<string> lines = ReadLines();
                int section = FindSection(lines);
                if (section < 0)
                {
                    lines.Add("[" + Section + "]");
                    section = lines.Count - 1;
                }
                int key = FindKey(lines, section);
                if (key < 0)
                {
                    for (key = section + 1; key < lines.Count && !IsSection(lines[key]); key++) { }
                    lines.Insert(key, "");
                }
                lines[key] = Key + "=" + value;
                File.WriteAllLines(Path, lines.ToArray());
            }
        }

        /// <summary>The names of the file's sections, and how many there are.</summary>
        public void EnumerateAllSections(ref string[] sections, ref int count)
        {
            List<string> names = ReadLines().FindAll(IsSection).ConvertAll(l => l.Trim().Trim('[', ']'));
            sections = names.ToArray();
            count = names.Count;
        }
    }
}
