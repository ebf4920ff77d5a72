// The form designer's design surfaces (missing from the checkout; written from the GUI's callers): the
// framework's DesignSurface with the class it edits, and the manager that creates one a document, gives them
// the GUI's services and passes their component and selection events on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>What a component is kept out of.</summary>
    public enum Restrictions { ComponentList }

    public class DesignSurface : System.ComponentModel.Design.DesignSurface
    {
        public DesignSurface(IServiceProvider parent) : base(parent) { IsLoading = true; }

        /// <summary>True until the document is loaded.</summary>
        public bool IsLoading { get; set; }

        /// <summary>The PLM class the profile card belongs to; -1 while attached to none.</summary>
        public short ClassId { get; set; }

        /// <summary>The layout's own parts (root, tab control, tables, cells) are not listed for editing.</summary>
        public static bool IsRestricted(object component, Restrictions restriction)
        {
            return !(component is VC.IVCControl || component is CTabPage);
        }

        public static object[] RemoveRestrictedComponents(ICollection components, Restrictions restriction)
        {
            List<object> list = new List<object>();
            foreach (object c in components)
                if (!IsRestricted(c, restriction))
                    list.Add(c);
            return list.ToArray();
        }
    }

    public delegate void ComponentEventDelegate(ComponentEventArgs e);
    public delegate void ComponentChangedEventDelegate(ComponentChangedEventArgs e);
    public delegate void SelectionChangedDelegate(ICollection selectedComponents);

    public class DesignSurfaceManager
    {
        readonly ServiceContainer services = new ServiceContainer();
        readonly bool autoSize;
        readonly ISmSession session;
        DesignSurface active;

        public event ComponentEventDelegate ComponentAdded;
        public event ComponentEventDelegate ComponentRemoved;
        public event ComponentChangedEventDelegate ComponentChanged;
        public event SelectionChangedDelegate SelectionChanged;

        public DesignSurfaceManager(bool autoSize, ISmSession session, short classId)
        {
            this.autoSize = autoSize;
            this.session = session;
            ClassId = classId;
            RaiseControlEvents = true;
            DesignSurfaceSize = new Size(400, 300);
        }

        public short ClassId { get; private set; }

        /// <summary>False while the GUI rebuilds its own view of the components.</summary>
        public bool RaiseControlEvents { get; set; }

        public Size DesignSurfaceSize { get; set; }

        /// <summary>The surface being edited; null once it is disposed.</summary>
        public DesignSurface ActiveDesignSurface
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>Every surface created afterwards offers the service.</summary>
        public void AddService(Type type, object service)
        {
            services.RemoveService(type);
            services.AddService(type, service);
        }

        /// <summary>A new surface holding an empty card (one empty tab when autoLoad is set), in its host control.</summary>
        public HostControl GetNewHost(bool autoLoad)
        {
            DesignSurface surface = new DesignSurface(services);
            surface.ClassId = ClassId;
            surface.BeginLoad(typeof(UserControl));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            Control root = (Control)host.RootComponent;
            root.Size = DesignSurfaceSize;
            root.AutoSize = autoSize;

            IComponentChangeService changes = (IComponentChangeService)surface.GetService(typeof(IComponentChangeService));
            changes.ComponentAdded += (s, e) => { if (RaiseControlEvents && ComponentAdded != null) ComponentAdded(e); };
            changes.ComponentRemoved += (s, e) => { if (RaiseControlEvents && ComponentRemoved != null) ComponentRemoved(e); };
            changes.ComponentChanged += (s, e) => { if (RaiseControlEvents && ComponentChanged != null) ComponentChanged(e); };
            ISelectionService selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
            selection.SelectionChanged += (s, e) =>
            {
                if (RaiseControlEvents && SelectionChanged != null) SelectionChanged(selection.GetSelectedComponents());
            };
            surface.Disposed += (s, e) => { if (active == s) active = null; };

            HostControl hostControl = new HostControl(surface);
            if (autoLoad)
                hostControl.AddTab("General");
            return hostControl;
        }
    }

    /// <summary>The property grid's site: services come from the active surface.</summary>
    public class PropertyGridSite : ISite
    {
        readonly DesignSurfaceManager manager;

        public PropertyGridSite(DesignSurfaceManager manager, IComponent component)
        {
            this.manager = manager;
            Component = component;
        }

        public IComponent Component { get; private set; }
        public IContainer Container { get { return null; } }
        public bool DesignMode { get { return false; } }
        public string Name { get; set; }

        public object GetService(Type serviceType)
        {
            return manager.ActiveDesignSurface == null ? null : manager.ActiveDesignSurface.GetService(serviceType);
        }
    }
}
