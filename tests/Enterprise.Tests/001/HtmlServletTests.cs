using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using Xunit;

namespace Enterprise.Tests.Part001
{
    /// <summary>A command page: a frame with a button, a check box and a combo.</summary>
    public class FormCommand : CATFrame
    {
        public CATCheckBox check;
        public CATComboBox combo;
        public CATButton button;
        public int Pressed;

        public FormCommand(CATDialog iParent, string iName) : base(iParent, iName)
        {
            setTitle("Form");
            check = new CATCheckBox(this, "check");
            check.setTitle("Checked");
            combo = new CATComboBox(this, "combo");
            combo.addItem("Red");
            combo.addItem("Green");
            button = new CATButton(this, "ok");
            button.setTitle("OK");
            button.addCallback(button.getButtonActivatedNotification(), this, "onOK", null);
            setConstraints(check, new GC(0, 0, 1, 1, 0, 0));
            setConstraints(combo, new GC(0, 1, 1, 1, 0, 0));
            setConstraints(button, new GC(0, 2, 1, 1, 0, 0));
        }

        public virtual void onOK(CATDialog iDialog, CATNotification iNotification, object iData) { Pressed++; }
    }

    public class HtmlServletTests
    {
        private static CATSession session()
        {
            CATSession s = Web.Session(new[] { "001" }, new[] { "CATJdgCommand.Form=Enterprise.Tests.Part001.FormCommand" });
            Web.UseMetrics(s, "Font", "Button.Normal.Font", "Button.Highlight.Font", "Button.Disabled.Font");
            return s;
        }

        [Fact]
        public void RendersTheCommandAndAPostedEventChangesIt()
        {
            CATSession s = session();
            Req first = Web.Run(new CATHTMLServlet(), "html", s, "/Form", new Req());
            string page = first.Text;
            Assert.Equal("text/html; charset=UTF-8", first.ContentType);
            Assert.Contains("<html>", page);
            Assert.Contains("Checked", page);
            Assert.Contains("Green", page);
            Assert.Contains("CATJDialog.js", page);

            FormCommand form = (FormCommand)((CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(s)).getTopWindow(null).getRoot().getChildren().nextElement();
            Req post = new Req(CATHTMLSessionManager.getHTMLName(form.check), "on", CATHTMLSessionManager.getHTMLName(form.button), "Activate", "JdgFrame", "top");
            Web.Run(new CATHTMLServlet(), "html", s, "/Form", post);
            Assert.True(form.check.getState());
            Assert.Equal(1, form.Pressed);
        }
    }
}
