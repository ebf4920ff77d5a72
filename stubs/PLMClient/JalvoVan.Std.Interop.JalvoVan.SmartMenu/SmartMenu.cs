// Stand-in for the PLM client (SmartMenu COM server): menu items and the commands they run, kept in
// the order added, for the web client's toolbars and menus.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartMenu
{
    public interface ISmMenuCommand { string CommandId { get; } string Text { get; } string Image { get; } }
    public class SmMenuCommandClass : ISmMenuCommand { public string CommandId { get; set; } public string Text { get; set; } public string Image { get; set; } }

    public interface ISmMenuCommands
    {
        int Count { get; }
        ISmMenuCommand this[int index] { get; }
        ISmMenuCommand Add(string commandId, string text, string image);
    }

    public class SmMenuCommandsClass : List<ISmMenuCommand>, ISmMenuCommands
    {
        public ISmMenuCommand Add(string commandId, string text, string image)
        {
            SmMenuCommandClass c = new SmMenuCommandClass { CommandId = commandId, Text = text, Image = image };
            base.Add(c);
            return c;
        }
    }

    public interface ISmMenuItems
    {
        int Count { get; }
        ISmMenuCommand this[int index] { get; }
        void Insert(int position, ISmMenuCommand command);
    }

    public class SmMenuItemsClass : List<ISmMenuCommand>, ISmMenuItems
    {
        public new void Insert(int position, ISmMenuCommand command) { base.Insert(System.Math.Min(position, Count), command); }
    }

    [Guid("FCDEFDC1-4633-11D2-BD22-00104B27975F")]
    public interface ISmMenu
    {
        ISmMenuCommands NewMenuCommands();
        ISmMenuItems NewMenuItems();
    }

    [ComImport, Guid("FCDEFDC1-4633-11D2-BD22-00104B27975F"), CoClass(typeof(SmMenuClass))]
    public interface SmMenu : ISmMenu { }

    /// <summary>
    /// Unlike the imported coclass, which is activated through COM from the registered server, this
    /// is a plain managed class that new SmMenu() builds in-process.
    /// </summary>
    public class SmMenuClass : SmMenu
    {
        public ISmMenuCommands NewMenuCommands() { return new SmMenuCommandsClass(); }
        public ISmMenuItems NewMenuItems() { return new SmMenuItemsClass(); }
    }
}
