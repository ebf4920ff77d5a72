/*
 * Forwards events from the ActiveX about control to its AxJalvovanAbout wrapper, which raises the
 * matching .NET events. COM calls a handler here, the handler builds event arguments and calls the
 * wrapper's Raise method with the wrapper as sender.
 */
namespace AxSmartAboutDialog 
{
    

    /// <summary>
    /// No class interface is generated, so COM reaches this sink only through IJalvovanAboutEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxJalvovanAboutEventMulticaster : SmartAboutDialog.IJalvovanAboutEvents {
        
        /// <summary>
        /// The wrapper that receives every forwarded event and is passed as the sender.
        /// </summary>
        private AxJalvovanAbout parent;
        
        public AxJalvovanAboutEventMulticaster(AxJalvovanAbout parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Events without data carry a fresh EventArgs; the handlers below follow the same pattern.
        /// </summary>
        public virtual void OnActivate() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnActivate(this.parent, e);
        }
        
        public virtual void OnClick() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnClick(this.parent, e);
        }
        
        public virtual void OnCreate() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnCreate(this.parent, e);
        }
        
        public virtual void OnDblClick() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDblClick(this.parent, e);
        }
        
        public virtual void OnDestroy() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDestroy(this.parent, e);
        }

        public virtual void OnDeactivate() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDeactivate(this.parent, e);
        }

        /// <summary>
        /// The key arrives by reference, so a handler may change it before it goes back to the COM
        /// caller.
        /// </summary>
        public virtual void OnKeyPress(ref short key) {
            IJalvovanAboutEvents_OnKeyPressEvent e = new IJalvovanAboutEvents_OnKeyPressEvent(key);
            this.parent.RaiseOnOnKeyPress(this.parent, e);
			// This copy must follow the raise; if a handler sets e.key to 0, the caller receives
			// 0.
			key = e.key;
        }
        
        public virtual void OnPaint() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnPaint(this.parent, e);
        }
    }
}
