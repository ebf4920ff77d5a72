/*
 * A context action that forces repeated full garbage collections when it runs. It is always
 * allowed and reports the action id taken from its definition.
 */
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
    internal class GCCollectAction : IContextAction
    {
        #region Members
        private string actionID;
        #endregion

        #region Ctor

        public GCCollectAction(IActionDefinition actionDefinition)
	    {
            this.actionID = actionDefinition.ActionID;
	    }
        #endregion

        #region IContextAction Members

        public string ID
	    {
		    get{return this.actionID;}
	    }

        public void Execute()
        {
            // Each of the 100 rounds collects, waits for finalizers, and blocks the thread for 10
            // ms by joining itself. It then collects again through GetTotalMemory(true), so
            // objects freed by finalizers are reclaimed too. Together the rounds block the calling
            // thread for at least one second.
            for (int i = 0; i < 100; i++)
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers(); 
                System.Threading.Thread.CurrentThread.Join(10); 
                System.GC.GetTotalMemory(true);
            }
        }

        public bool AllowOperation()
        {
            return true;
        }

        #endregion
    }
}
