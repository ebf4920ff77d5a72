/*
 * Collects the actions contributed to one menu entry, without duplicates, keyed by a listener ID
 * built from the widget controller name, the action method name and the input type. Three parallel
 * vectors hold, at the same index, the ID, the widget's NLS name and the action icon. Every add
 * path appends to all three only when the ID is new, which keeps the indexes aligned. addActions
 * merges another list the same way, and the indexed getters read entries back.
 */
using java.util;

using com.quavanex.catjsystem;

using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.type
{
    /**
     * Utility class to manage list of action provided by a adapter
     */
    public class ActionList
    {
        static CATTrace _trace = new CATTrace();
        /// <summary>
        /// Holds listener IDs of the form widget.method.inputType. It stays null until the first
        /// add, and getNumberOfWidget reports that as zero.
        /// </summary>
        public Vector _list = null;
        public Vector _nls = null;
        public Vector _icons = null;
        /// <summary>
        /// The list-level label and icon, taken from the ActionDescription given at construction.
        /// Per-entry icons live in _icons.
        /// </summary>
        public string _name = null;
        public string _icon = null;

        public ActionList(string name, string icon)
        {
            _list = null;
            _nls = null;
            _icons = null;
            _name = name;
            _icon = icon;
        }
        
        /// <summary>
        /// Seeds the name and icon from desc, then adds the widget's action as the first entry. The
        /// NLS and icon vectors are created only if that entry is accepted.
        /// </summary>
        public ActionList(PPRWidgetDialog widget, ActionDescription desc) : this(desc.getActionName(), desc.getIcon())
        {
            _trace.println("ActionListPPRWidgetDialog");
            if (addAction(widget.getCtrlName(), desc.getMethodActionName(), desc.getInputType()))
            {
                if (_nls == null)
                    _nls = new Vector();
                if (_icons == null)
                    _icons = new Vector();
                
                _nls.addElement(widget.getNLSName());
                _icons.addElement(desc.getIcon());
            }
        }
        
        public ActionList(PPRWidgetDialogIF iWidgetIF, ActionDescription desc) : this(desc.getActionName(), desc.getIcon())
        {
            _trace.println("ActionList PPRWidgetDialogIF");
            if (addAction(iWidgetIF.getCtrlName(), desc.getMethodActionName(), desc.getInputType()))
            {
                if (_nls == null)
                    _nls = new Vector();
                if (_icons == null)
                    _icons = new Vector();
                
                _trace.println("iWidgetIF.getNLSName()=" + iWidgetIF.getNLSName());

                _nls.addElement(iWidgetIF.getNLSName());
                _icons.addElement(desc.getIcon());
            }
        }
        
        public virtual void addAction(PPRWidgetDialogIF iWidgetIF, ActionDescription desc)
        {
            if (addAction(iWidgetIF.getCtrlName(), desc.getMethodActionName(), desc.getInputType()))
            {
                if (_nls == null)
                    _nls = new Vector();
                if (_icons == null)
                    _icons = new Vector();
                
                _nls.addElement(iWidgetIF.getNLSName());
                _icons.addElement(desc.getIcon());
            }
        }
        
        public virtual void addAction(PPRWidgetDialog widget, ActionDescription desc)
        {
            if (addAction(widget.getCtrlName(), desc.getMethodActionName(), desc.getInputType()))
            {
                if (_nls == null)
                    _nls = new Vector();
                if (_icons == null)
                    _icons = new Vector();
                
                _nls.addElement(widget.getNLSName());
                _icons.addElement(desc.getIcon());
            }
        }
        
        public virtual void addActions(ActionList lst_actions)
        {
            // An empty source list leaves this one untouched and does not create the vectors.
            int nbr = lst_actions.getNumberOfWidget();
            for (int i = 0; i < nbr; i++)
            {
                System.String listener = lst_actions.getListenerID(i);
                
                if (_list == null)
                    _list = new Vector();
                if (_nls == null)
                    _nls = new Vector();
                if (_icons == null)
                    _icons = new Vector();
                
                // One ID check decides for all three vectors together. An action already present
                // is skipped without touching _nls or _icons.
                if (!(_list.contains(listener)))
                {
                    _list.addElement(listener);
                    _nls.addElement(lst_actions.getListenerNLSName(i));
                    _icons.addElement(lst_actions.getIcon(i));
                }
            }
        }
        
        public virtual int getNumberOfWidget()
        {
            if (_list == null)
                return 0;
            
            return _list.size();
        }
        
        /// <summary>
        /// The index must be below getNumberOfWidget(). Null comes back only while the vector has
        /// not been created.
        /// </summary>
        public virtual System.String getIcon(int idx)
        {
            if (_icons == null)
                return null;
            return (System.String)_icons.elementAt(idx);
        }
        
        public virtual System.String getListenerNLSName(int idx)
        {
            if (_nls == null)
                return null;
            return (System.String)_nls.elementAt(idx);
        }
        
        public virtual System.String getListenerID(int idx)
        {
            if (_list == null)
                return null;
            return (System.String)_list.elementAt(idx);
        }

        public virtual System.String getIcon()
        {
            return _icon;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        /// <summary>
        /// Returns true only when the ID was new and appended, which tells the public callers to
        /// append the matching NLS name and icon. On false, no entry is added.
        /// </summary>
        private bool addAction(System.String widget, System.String method, int inputType)
        {
            if (_list == null)
                _list = new Vector();
            
            // For example, controller "tree", method "expand" and input type 2 give
            // "tree.expand.2". The same method with another input type therefore counts as a
            // separate action.
            System.String listener = widget + "." + method + "." + inputType;
            
            _trace.println("ActionList addAction(" + widget + "," + method + "," + inputType + ")");
            if (!(_list.contains(listener)))
            {
                _list.addElement(listener);
                return true;
            }
            return false;
        }
    }
}
