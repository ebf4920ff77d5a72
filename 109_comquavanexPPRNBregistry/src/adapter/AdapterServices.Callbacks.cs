namespace com.quavanex.PPRNBregistry.adapter
{
	public partial class AdapterServices
	{
		/// <summary>Calls back methodOK(parent, null, uids or adapters) on the callback object once the adapters are ready.</summary>
		private void callOKMethod()
		{
			call(methodOK, null);
		}

		/// <summary>Calls back methodKO with the error that stopped an adapter.</summary>
		private void callKOMethod(System.Object iError)
		{
			call(methodKO, iError);
		}

		private void call(System.String iMethod, System.Object iError)
		{
			if (callback == null || iMethod == null)
				return;
			System.Reflection.MethodInfo m = callback.GetType().GetMethod(iMethod);
			if (m == null)
				return;
			System.Object data = iError != null ? iError : (_uids != null ? _uids : _adapters);
			System.Object[] args = m.GetParameters().Length == 3 ? new System.Object[] { parent, null, data } : new System.Object[] { data };
			m.Invoke(callback, args);
		}
	}
}
