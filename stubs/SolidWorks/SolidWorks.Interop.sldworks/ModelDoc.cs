// Stand-in for SolidWorks' documents (SolidWorks.Interop.sldworks IModelDoc2, ModelDoc2, PartDoc, AssemblyDoc,
// DrawingDoc, IDrawingDoc, IModelView, ModelView, ConfigurationManager, Configuration, IFeatureManager, Feature, View):
// a document keeps its title, custom properties per configuration (""= the document's own), sketch, features and
// drawing views in memory. Save3 keeps the properties under the document's path for this process; the next open of
// that path gets them back.
using System;
using System.Collections.Generic;
using System.IO;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public delegate int DPartDocEvents_DestroyNotifyEventHandler();
    public delegate int DPartDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DAssemblyDocEvents_DestroyNotifyEventHandler();
    public delegate int DAssemblyDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DDrawingDocEvents_DestroyNotifyEventHandler();
    public delegate int DDrawingDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DDrawingDocEvents_ViewCreatePreNotifyEventHandler(object ModelDocBeingAdded);
    public delegate int DModelViewEvents_DestroyNotify2EventHandler(int DestroyType);
    public delegate int DModelViewEvents_RepaintNotifyEventHandler(int RepaintType);

    public interface IModelDoc2
    {
        new int GetType();
        string GetTitle();
        bool SetTitle2(string NewTitle);
        string GetPathName();
        object GetFirstModelView();
        object GetNext();
        bool AddCustomInfo3(string Configuration, string FieldName, int FieldType, string FieldValue);
        string get_CustomInfo2(string Configuration, string FieldName);
        void set_CustomInfo2(string Configuration, string FieldName, string value);
        void InsertSketch2(bool UpdateEditRebuild);
        void SketchRectangle(double Val1, double Val2, double Z1, double Val3, double Val4, double Z2, bool Group);
        IFeatureManager FeatureManager { get; }
        ConfigurationManager ConfigurationManager { get; }
        bool Visible { get; set; }
        bool Save3(int Options, ref int Errors, ref int Warnings);
        void Quit();
    }
    public interface ModelDoc2 : IModelDoc2 { }
    public interface IPartDoc { }
    public interface PartDoc : IPartDoc
    {
        event DPartDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DPartDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
    }
    public interface IAssemblyDoc { }
    public interface AssemblyDoc : IAssemblyDoc
    {
        event DAssemblyDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DAssemblyDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
    }
    public interface IDrawingDoc
    {
        View CreateDrawViewFromModelView3(string ModelName, string ViewName, double LocX, double LocY, double LocZ);
    }
    public interface DrawingDoc : IDrawingDoc
    {
        event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        event DDrawingDocEvents_ViewCreatePreNotifyEventHandler ViewCreatePreNotify;
    }

    public abstract class ModelDocClass : ModelDoc2
    {
        static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> savedFiles = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
        internal readonly SldWorksClass App;
        readonly int type;
        string path, title;
        readonly Dictionary<string, Dictionary<string, string>> properties = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        readonly ModelViewClass view;
        internal readonly List<double[]> Sketch = new List<double[]>();
        internal bool Sketching;

        internal ModelDocClass(SldWorksClass app, int type, string path, string title)
        {
            App = app; this.type = type; this.path = path; this.title = title;
            view = new ModelViewClass();
            FeatureManager = new FeatureManagerClass(this);
            ConfigurationManager = new ConfigurationManager();
        }

        public bool ReadOnly { get; internal set; }
        public bool Visible { get; set; }
        public IFeatureManager FeatureManager { get; private set; }
        public ConfigurationManager ConfigurationManager { get; private set; }

        int IModelDoc2.GetType() { return type; }
        public string GetTitle() { return title; }
        public bool SetTitle2(string NewTitle) { if (path != null) return false; title = NewTitle; return true; }
        public string GetPathName() { return path ?? ""; }
        public object GetFirstModelView() { return Visible ? view : null; }
        public object GetNext() { return App.Next(this); }

        Dictionary<string, string> Props(string configuration, bool create)
        {
            Dictionary<string, string> p;
            if (!properties.TryGetValue(configuration ?? "", out p) && create) properties[configuration ?? ""] = p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            return p;
        }

        /// <summary>False when the property already exists (its value is left as it is).</summary>
        public bool AddCustomInfo3(string Configuration, string FieldName, int FieldType, string FieldValue)
        {
            Dictionary<string, string> p = Props(Configuration, true);
            if (p.ContainsKey(FieldName)) return false;
            p[FieldName] = FieldValue ?? "";
            return true;
        }

        /// <summary>The value, or "" when the property is not there.</summary>
        public string get_CustomInfo2(string Configuration, string FieldName)
        {
            Dictionary<string, string> p = Props(Configuration, false);
            string v;
            return p != null && p.TryGetValue(FieldName, out v) ? v : "";
        }

        /// <summary>Changes an existing property; a missing one is not created.</summary>
        public void set_CustomInfo2(string Configuration, string FieldName, string value)
        {
            Dictionary<string, string> p = Props(Configuration, false);
            if (p != null && p.ContainsKey(FieldName)) p[FieldName] = value ?? "";
        }

        public void InsertSketch2(bool UpdateEditRebuild) { Sketching = !Sketching; if (Sketching) Sketch.Clear(); }

        public void SketchRectangle(double Val1, double Val2, double Z1, double Val3, double Val4, double Z2, bool Group)
        {
            if (Sketching) Sketch.Add(new[] { Val1, Val2, Z1, Val3, Val4, Z2 });
        }

        /// <summary>
        /// Nothing is written to disk in this stub, unlike SolidWorks, which saves the file. Only a
        /// copy of the custom properties is kept in memory under the document's path, and it lasts
        /// only for this process. Options is ignored here. A new document with no path fails with
        /// swGenericSaveError, and a read-only one fails with swReadOnlySaveError.
        /// </summary>
        public bool Save3(int Options, ref int Errors, ref int Warnings)
        {
            Warnings = 0;
            if (path == null || ReadOnly) { Errors = path == null ? (int)swFileSaveError_e.swGenericSaveError : (int)swFileSaveError_e.swReadOnlySaveError; return false; }
            Errors = 0;
            var copy = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in properties) copy[kv.Key] = new Dictionary<string, string>(kv.Value, StringComparer.OrdinalIgnoreCase);
            lock (savedFiles) savedFiles[path] = copy;
            return true;
        }

        internal void Restore()
        {
            Dictionary<string, Dictionary<string, string>> saved;
            lock (savedFiles) if (!savedFiles.TryGetValue(path, out saved)) return;
            foreach (var kv in saved) properties[kv.Key] = new Dictionary<string, string>(kv.Value, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Closes the document without saving; the document's and its view's destroy events are raised.</summary>
        public void Quit()
        {
            view.Destroy();
            Destroyed();
            App.Closed(this);
        }

        internal abstract void Destroyed();
    }

    public class PartDocClass : ModelDocClass, PartDoc
    {
        internal PartDocClass(SldWorksClass app, string path, string title) : base(app, (int)swDocumentTypes_e.swDocPART, path, title) { }
        public event DPartDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DPartDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        internal override void Destroyed() { if (DestroyNotify != null) DestroyNotify(); }
    }

    public class AssemblyDocClass : ModelDocClass, AssemblyDoc
    {
        internal AssemblyDocClass(SldWorksClass app, string path, string title) : base(app, (int)swDocumentTypes_e.swDocASSEMBLY, path, title) { }
        public event DAssemblyDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DAssemblyDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        internal override void Destroyed() { if (DestroyNotify != null) DestroyNotify(); }
    }

    public class DrawingDocClass : ModelDocClass, DrawingDoc
    {
        internal DrawingDocClass(SldWorksClass app, string path, string title) : base(app, (int)swDocumentTypes_e.swDocDRAWING, path, title) { }
        public event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        public event DDrawingDocEvents_ViewCreatePreNotifyEventHandler ViewCreatePreNotify;
        public readonly List<View> Views = new List<View>();
        internal override void Destroyed() { if (DestroyNotify != null) DestroyNotify(); }

        /// <summary>Places a view of a model (open, or opened from its path); ViewCreatePreNotify gets the model first.</summary>
        public View CreateDrawViewFromModelView3(string ModelName, string ViewName, double LocX, double LocY, double LocZ)
        {
            ModelDocClass model = (ModelDocClass)App.GetOpenDocumentByName(ModelName);
            if (model == null)
            {
                int errors = 0, warnings = 0;
                string ext = Path.GetExtension(ModelName).ToLowerInvariant();
                model = (ModelDocClass)App.OpenDoc6(ModelName, ext == ".sldasm" ? 2 : 1, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref errors, ref warnings);
                if (model == null) return null;
                App.Activate(this);
            }
            if (ViewCreatePreNotify != null) ViewCreatePreNotify(model);
            View v = new View { Name = "Drawing View" + (Views.Count + 1), ReferencedDocument = model, Orientation = ViewName };
            Views.Add(v);
            return v;
        }
    }

    public class View
    {
        public string Name { get; set; }
        public string Orientation { get; internal set; }
        public ModelDoc2 ReferencedDocument { get; internal set; }
    }

    public interface IModelView
    {
        int FrameState { get; set; }
        object GetNext();
    }
    public interface ModelView : IModelView
    {
        event DModelViewEvents_DestroyNotify2EventHandler DestroyNotify2;
        event DModelViewEvents_RepaintNotifyEventHandler RepaintNotify;
    }

    /// <summary>The one window of a document (FrameState swWindowState_e).</summary>
    public class ModelViewClass : ModelView
    {
        public int FrameState { get; set; }
        public object GetNext() { return null; }
        public event DModelViewEvents_DestroyNotify2EventHandler DestroyNotify2;
        public event DModelViewEvents_RepaintNotifyEventHandler RepaintNotify;
        internal void Destroy() { if (DestroyNotify2 != null) DestroyNotify2(0); }
    }

    public class Configuration
    {
        public string Name { get; set; }
    }

    /// <summary>Configurations by name; a document starts with "Default" active.</summary>
    public class ConfigurationManager
    {
        readonly List<Configuration> configurations = new List<Configuration> { new Configuration { Name = "Default" } };
        public Configuration ActiveConfiguration { get; private set; }
        public ConfigurationManager() { ActiveConfiguration = configurations[0]; }
        internal void Activate(string name)
        {
            Configuration c = configurations.Find(x => x.Name == name);
            if (c != null) ActiveConfiguration = c;
        }
    }

    public class Feature
    {
        public string Name { get; set; }
        /// <summary>Depth of an extrusion, metres.</summary>
        public double Depth { get; internal set; }
        /// <summary>Volume of the extruded profile, cubic metres.</summary>
        public double Volume { get; internal set; }
    }

    public interface IFeatureManager
    {
        Feature FeatureExtrusion(bool Sd, bool Flip, bool Dir, int T1, int T2, double D1, double D2, bool Dchk1, bool Dchk2, bool Ddir1,
            bool Ddir2, double Dang1, double Dang2, bool OffsetReverse1, bool OffsetReverse2, bool TranslateSurface1, bool TranslateSurface2,
            bool Merge, bool UseFeatScope, bool UseAutoSelect);
    }

    /// <summary>The document's features; an extrusion needs a sketch holding at least one rectangle.</summary>
    public class FeatureManagerClass : IFeatureManager
    {
        readonly ModelDocClass doc;
        public readonly List<Feature> Features = new List<Feature>();
        internal FeatureManagerClass(ModelDocClass doc) { this.doc = doc; }

        /// <summary>
        /// Only the sketched rectangles, D1, D2 and Sd shape the result in this stub. Flip, Dir,
        /// the end conditions T1 and T2, and the draft, offset and merge flags are ignored, unlike
        /// SolidWorks, which applies them. For example, one 0.1 by 0.2 rectangle with D1 0.01, D2
        /// 0.02 and Sd false gives depth 0.03 and volume 0.0006.
        /// </summary>
        public Feature FeatureExtrusion(bool Sd, bool Flip, bool Dir, int T1, int T2, double D1, double D2, bool Dchk1, bool Dchk2, bool Ddir1,
            bool Ddir2, double Dang1, double Dang2, bool OffsetReverse1, bool OffsetReverse2, bool TranslateSurface1, bool TranslateSurface2,
            bool Merge, bool UseFeatScope, bool UseAutoSelect)
        {
            if (doc.Sketch.Count == 0) return null;
            double area = 0;
            foreach (double[] r in doc.Sketch) area += Math.Abs((r[3] - r[0]) * (r[4] - r[1]));
            double depth = D1 + (Sd ? 0 : D2);
            doc.Sketching = false;
            Feature f = new Feature { Name = "Boss-Extrude" + (Features.Count + 1), Depth = depth, Volume = area * depth };
            Features.Add(f);
            return f;
        }
    }
}
