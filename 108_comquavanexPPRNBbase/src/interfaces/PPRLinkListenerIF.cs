/*
 * Supplies a callback target object and the name of its method.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRLinkListenerIF
	{
		public Object getCallbackListener();
		public String getCallbackMethodName();
	}
}
