/*
 * Abstract dialog base for components that write their own HTML to a writer. It maps each subclass
 * to a renderer class name per extension and has an empty message handler that subclasses may
 * override.
 */
using com.quavanex.catjdialog;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.PPRNBJdialog.component
{
	
	public abstract class HTMLWriter:CATDialog
	{
		private static int instanceCount = 0;
		
		/// <summary>
		/// Each subclass writes its markup to the writer it is given.
		/// </summary>
		public abstract void  writeHTML(java.io.Writer iWriter);
		public HTMLWriter(CATDialog iDialog, System.String iName):base(iDialog, iName)
		{
		}
		
		[JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			// Keeps only the part after the last dot; for a.b.X and "html" this gives X_html.
			System.String lClass = StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1) + "_" + iExtension;
			
			return "com.quavanex.PPRNBJdialog.component." + iExtension + "." + lClass;
		}
		
		/// <summary>
		/// Does nothing by default.
		/// </summary>
		public virtual void  translateMessage(CATNotificationList iNotifications, HTMLWriter iDialog, System.String iMessage, System.String iMessageEx)
		{
		}
	}
}
