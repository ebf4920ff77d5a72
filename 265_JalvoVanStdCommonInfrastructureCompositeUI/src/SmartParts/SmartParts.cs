// Replacement for the Composite UI block (the product's copy under its own names): smart parts (views) and
// the workspaces that show them.
using System;

namespace JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts
{
    /// <summary>Marks a view class; the work item lists such objects among its SmartParts.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPartAttribute : Attribute
    {
    }

    public interface ISmartPartInfo
    {
        string Title { get; set; }
        string Description { get; set; }
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        public SmartPartInfo() { }
        public SmartPartInfo(string title, string description) { Title = title; Description = description; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A view that tells the workspace its title and description.</summary>
    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public interface IWorkspace
    {
        object ActiveSmartPart { get; }
        void Show(object smartPart);
        void Close(object smartPart);
    }
}
