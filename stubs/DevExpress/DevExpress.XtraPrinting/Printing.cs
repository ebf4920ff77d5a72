// Replacement for the commercial DevExpress.XtraPrinting assembly: the printing system keeps the
// bricks (printable cell images) that editors create for a printed report.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public interface IBaseBrick
    {
        object Value { get; set; }
        string Hint { get; set; }
    }

    public interface IVisualBrick : IBaseBrick
    {
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
        RectangleF Rect { get; set; }
        string Text { get; set; }
    }

    public interface IProgressBarBrick : IVisualBrick
    {
        int Position { get; set; }
    }

    public class VisualBrick : IVisualBrick
    {
        public object Value { get; set; }
        public string Hint { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public RectangleF Rect { get; set; }
        public string Text { get; set; }
    }

    public class ProgressBarBrick : VisualBrick, IProgressBarBrick
    {
        int position;
        /// <summary>Percent filled, kept within 0..100.</summary>
        public int Position { get { return position; } set { position = value < 0 ? 0 : value > 100 ? 100 : value; } }
    }

    /// <summary>
    /// Only collects the created bricks in a list in this stub; unlike the DevExpress printing
    /// system, nothing here builds pages, previews or prints them.
    /// </summary>
    public class PrintingSystem
    {
        readonly List<IVisualBrick> bricks = new List<IVisualBrick>();
        public IList<IVisualBrick> Bricks { get { return bricks; } }
        public IVisualBrick CreateTextBrick() { return Add(new VisualBrick()); }
        public IProgressBarBrick CreateProgressBarBrick() { return (IProgressBarBrick)Add(new ProgressBarBrick()); }
        IVisualBrick Add(IVisualBrick brick) { bricks.Add(brick); return brick; }
    }
}
