// The rest of the About control's ActiveX wrapper (aximp emits it beside the event multicaster): the
// WinForms host of the JalvovanAbout control, its events and the key-press event data.
using System;
using System.Windows.Forms;

namespace AxSmartAboutDialog
{
    [AxHost.Clsid("{da579c0f-a9f7-4439-9b7a-daa318f86c71}")]
    public class AxJalvovanAbout : AxHost
    {
        private SmartAboutDialog.IJalvovanAbout ocx;
        private AxJalvovanAboutEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        public AxJalvovanAbout() : base("da579c0f-a9f7-4439-9b7a-daa318f86c71")
        {
        }

        public event EventHandler OnActivate;
        public event EventHandler OnClick;
        public event EventHandler OnCreate;
        public event EventHandler OnDblClick;
        public event EventHandler OnDestroy;
        public event EventHandler OnDeactivate;
        public event IJalvovanAboutEvents_OnKeyPressEventHandler OnKeyPress;
        public event EventHandler OnPaint;

        public virtual void Add3rdPartyTradeMark(string thirdPartyTradeMark)
        {
            if (ocx == null) throw new InvalidActiveXStateException("Add3rdPartyTradeMark", ActiveXInvokeKind.MethodInvoke);
            ocx.Add3rdPartyTradeMark(thirdPartyTradeMark);
        }

        public virtual void ClearAllTradeMarks()
        {
            if (ocx == null) throw new InvalidActiveXStateException("ClearAllTradeMarks", ActiveXInvokeKind.MethodInvoke);
            ocx.ClearAllTradeMarks();
        }

        protected override void CreateSink()
        {
            eventMulticaster = new AxJalvovanAboutEventMulticaster(this);
            cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(SmartAboutDialog.IJalvovanAboutEvents));
        }

        protected override void DetachSink()
        {
            if (cookie != null) cookie.Disconnect();
        }

        protected override void AttachInterfaces()
        {
            ocx = (SmartAboutDialog.IJalvovanAbout)GetOcx();
        }

        internal void RaiseOnOnActivate(object sender, EventArgs e) { if (OnActivate != null) OnActivate(sender, e); }
        internal void RaiseOnOnClick(object sender, EventArgs e) { if (OnClick != null) OnClick(sender, e); }
        internal void RaiseOnOnCreate(object sender, EventArgs e) { if (OnCreate != null) OnCreate(sender, e); }
        internal void RaiseOnOnDblClick(object sender, EventArgs e) { if (OnDblClick != null) OnDblClick(sender, e); }
        internal void RaiseOnOnDestroy(object sender, EventArgs e) { if (OnDestroy != null) OnDestroy(sender, e); }
        internal void RaiseOnOnDeactivate(object sender, EventArgs e) { if (OnDeactivate != null) OnDeactivate(sender, e); }
        internal void RaiseOnOnKeyPress(object sender, IJalvovanAboutEvents_OnKeyPressEvent e) { if (OnKeyPress != null) OnKeyPress(sender, e); }
        internal void RaiseOnOnPaint(object sender, EventArgs e) { if (OnPaint != null) OnPaint(sender, e); }
    }

    public delegate void IJalvovanAboutEvents_OnKeyPressEventHandler(object sender, IJalvovanAboutEvents_OnKeyPressEvent e);

    public class IJalvovanAboutEvents_OnKeyPressEvent
    {
        public short key;
        public IJalvovanAboutEvents_OnKeyPressEvent(short key) { this.key = key; }
    }
}
