/*
 * Receives the server's event calls for one added handler. The provider advises one instance per
 * handler, records its cookie in m_dwCookie, and sets one of the two delegate fields. Each event
 * method passes TaskList to its delegate and ignores the call while that delegate is null.
 * ClassInterface None exposes only the event interface to COM.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISmCADInterfaceEvents_SinkHelper : ISmCADInterfaceEvents
    {
        public ISmCADInterfaceEvents_OnLFCOperationEventHandler m_OnLFCOperationDelegate;
        public ISmCADInterfaceEvents_OnLFCOperationIUnknownEventHandler m_OnLFCOperationIUnknownDelegate;
        public int m_dwCookie;

        public void OnLFCOperation(object TaskList)
        {
            if (this.m_OnLFCOperationDelegate != null)
            {
                this.m_OnLFCOperationDelegate(TaskList);
            }
        }

        public void OnLFCOperationIUnknown(object TaskList)
        {
            if (this.m_OnLFCOperationIUnknownDelegate != null)
            {
                this.m_OnLFCOperationIUnknownDelegate(TaskList);
            }
        }

        internal ISmCADInterfaceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnLFCOperationDelegate = null;
            this.m_OnLFCOperationIUnknownDelegate = null;
        }
    }
}
