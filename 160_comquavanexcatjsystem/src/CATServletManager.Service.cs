namespace com.quavanex.catjsystem
{
	public partial class CATServlet
	{
		internal CATServletManager _manager;

		/// <summary>The servlet manager that made this servlet, to hand a request on to another servlet.</summary>
		public virtual CATServletManager getManager()
		{
			return _manager ?? catjsydotnet.CATIISServletManager.getManager();
		}
	}

	public partial class CATServletManager
	{
		/// <summary>Runs a request forwarded within the current one on servlet iName (404 if not declared).</summary>
		public virtual void service(CATSession iSession, string iName, string iPathInfo, CATServletRequest iRequest)
		{
			CATServlet servlet = getServlet(iName);
			if (servlet == null)
				iRequest.sendError(404);
			else
				servlet.request(iPathInfo, iSession, iRequest);
		}
	}
}
