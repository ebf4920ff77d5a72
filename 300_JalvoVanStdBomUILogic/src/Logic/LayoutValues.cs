using System;

namespace JalvoVan.Std.Bom.UI.Logic
{
    /// <summary>Whether a column is shown; stored with the layout.</summary>
    public class Visibility
    {
        private readonly bool visible;
        public Visibility(bool visible) { this.visible = visible; }
        public bool Visible { get { return visible; } }
        public override bool Equals(object obj) { var other = obj as Visibility; return other != null && other.visible == visible; }
        public override int GetHashCode() { return visible.GetHashCode(); }
        public override string ToString() { return visible.ToString(); }
    }

    /// <summary>A column width in pixels; Null when none was set.</summary>
    public class Width
    {
        public static readonly Width Null = new Width(-1);
        private readonly int value;
        public Width(int value) { this.value = value; }
        public int Value { get { return value; } }
        public override bool Equals(object obj) { var other = obj as Width; return other != null && other.value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
    }

    /// <summary>How many tree levels open when a tree is shown; Null when none was stored.</summary>
    public class ExpandLevel
    {
        public static readonly ExpandLevel Null = new ExpandLevel(-1);
        private readonly int value;
        public ExpandLevel(int value) { this.value = value; }
        /// <summary>From a stored value: its number, or Null when nothing (or no number) was stored.</summary>
        public ExpandLevel(object stored)
        {
            int parsed;
            value = stored != null && int.TryParse(stored.ToString(), out parsed) ? parsed : -1;
        }
        public int Value { get { return value; } }
        public override bool Equals(object obj) { var other = obj as ExpandLevel; return other != null && other.value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
    }
}
