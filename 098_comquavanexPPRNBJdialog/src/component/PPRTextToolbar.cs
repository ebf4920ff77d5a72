using System;

using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.PPRNBregistry.dialog.interfaces;


namespace com.quavanex.PPRNBJdialog.component
{
    /**
     * A class implementing a toolbar.
     */
    public class PPRTextToolbar : CATDialog, PPRActivateIF
    {

        #region TRACE

        /// <summary>
        /// Tracing is only done through isTracing checks; onButtonActivated reads this field
        /// without a null test, so it must be set before any button fires.
        /// </summary>
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog");

        #endregion TRACE


        private CATMenuModel _model;

        public CATFrame _frame;

        private CATToolbarCommandNotification _command;

        /**
         * Constructor.
         */
        public PPRTextToolbar()
        {
            this._model = null;
            // Created once per toolbar and reused for every button press; onButtonActivated
            // overwrites its payload each time instead of allocating a new one.
            this._command = new CATToolbarCommandNotification("PPR Text Toolbar Command");
        }

        /**
         * Constructor.
         * @param iParent The parent.
         * @param iName The name.
         * @see com.quavanex.catjdialog.CATDialog#CATDialog(CATDialog,String)
         */
        public PPRTextToolbar(CATDialog iParent, String iName)
            : base(iParent, iName)
        {
            this._model = null;
            this._command = new CATToolbarCommandNotification("PPR Text Toolbar Command");

            this.setMessageCatalog("PPRTextToolbar");
            // Must run after setMessageCatalog, so the instance is built with the "PPRTextToolbar"
            // catalog already in place.
            this.instanciate("PPRTextToolbar", iName, this);

        }

        /**
         * Returns the command notification.
         */
        public virtual CATToolbarCommandNotification getCommandNotification()
        {
            return this._command;
        }

        /**
         * Returns the model.
         */
        public virtual CATMenuModel getModel()
        {
            return this._model;
        }

        /**
         * Sets the model.
         * <p>
         * <b>Note</b> : As of release 2.0, the <b>fillToolbar</b>
         * method is deprecated, therefore, it is useless to call
         * the setModel method and pass the model in argument to
         * the renderer. However, the model is still stored in the
         * toolbar object and can be acceded by getModel.
         */
        public virtual void setModel(CATMenuModel iModel)
        {
            _model = iModel;
        }

        /**
         * Removes all the buttons present in the frame.
         */
        public virtual void clearFrame()
        {
            // _frame is public and assigned from outside; clearFrame, getFirstButton and
            // addMenuItem all assume it is set before they run.
            java.util.Enumeration _children = _frame.getChildren();
            if (_children != null)
            {
                while (_children.hasMoreElements())
                {
                    CATDialog current = (CATDialog)_children.nextElement();
                    // Only requests destruction, so children may still be enumerated until the
                    // framework processes the request.
                    current.requestDestruction();
                }
            }
        }

        /**
         * Clears the frame and adds one button per item of the model.
         */
        public virtual void activate()
        {
            // Clearing first keeps repeated activation from piling up duplicate buttons; a null
            // model or null item list leaves the toolbar empty.
            this.clearFrame();

            if (this._model == null)
            {
                return;
            }

            java.util.Enumeration items = this._model.getItems(null, this);
            if (items == null)
            {
                return;
            }

            // The index names each button ("Bt0", "Bt1", ...) and sets its column in the frame, so
            // the buttons lay out left to right in model order.
            int i = 0;

            while (items.hasMoreElements())
            {
                String id = (String)items.nextElement();
                this.addMenuItem(id, null, i);
                i++;
            }

        }

        #region public methods :
        public virtual CATButton getFirstButton()
        {
            // Returns null when the frame has no children; otherwise the first child, which is
            // cast to CATButton, so the frame must hold only buttons.
            CATButton button1 = null;

            java.util.Enumeration _children = _frame.getChildren();
            if (_children != null && _children.hasMoreElements())
            {
                button1 = (CATButton)_children.nextElement();
            }

            return button1;
        }
        #endregion



        public virtual void onButtonActivated(CATDialog iDialog,
                                               CATNotification iNotification,
                                               Object iData)
        {
            #region TRACE
            if (_trace.isTracing(1))
                _trace.traceText("PPRTextToolbar.onButtonActivated(" + iData + ")");
            #endregion TRACE

            // iData is the command id registered as callback data in addMenuItem, so the
            // notification carries the id of the pressed button.
            this._command.set((String)iData);
            sendNotification(this._command);
        }

        /**
         * @param <tt>iCommandID</tt> The command id.
         * @param <tt>iContext</tt> The context.
         * @return void
         */
        private void addMenuItem(String iCommandID, Object iContext, int numItem)
        {
            String itemLabel = this._model.getItemLabel(iCommandID, iContext);
            // Title extraction
            CATButton lButton = new CATButton(_frame, "Bt" + numItem);
            // Column numItem, row 0, one cell wide and high; for example the third item lands in
            // column 2.
            _frame.setConstraints(lButton, new GC(numItem,
                                                  0,
                                                  1,
                                                  1,
                                                  6,
                                                  0));
            lButton.setTitle(itemLabel);
            // For a push button we listen the button activation
            //  when no notification is choosen on the button,
            //  because the frame has no title.
            lButton.addCallback(lButton.getButtonActivatedNotification(),
                                this,
                                "onButtonActivated",
                                iCommandID);
            // Only the first button can become the parent's default button, and never replaces a
            // default the parent frame already has.
            if (numItem == 0)
            {
                CATDialog parent = getParent();
                if ((parent is CATFrame) &&
                    (((CATFrame)parent).getDefaultButton() == null))
                {
                    ((CATFrame)parent).setDefaultButton(lButton);
                }
            }

        }
    }
}
