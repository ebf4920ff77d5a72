using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace com.quavanex.catjsystem.catjsydynamicproxy
{
	/// <summary>Handles the calls made on a dynamic proxy.</summary>
	public interface InvocationHandler
	{
		object invoke(object proxy, MethodInfo method, object[] args);
	}

	/// <summary>
	/// Dynamic proxies: newProxyInstance gives an object that can be cast to each of the interfaces and
	/// hands every call to the handler (a transparent proxy of the remoting runtime).
	/// </summary>
	public sealed class Proxy : RealProxy, IRemotingTypeInfo
	{
		private Type[] _interfaces;
		private InvocationHandler _handler;

		private Proxy(Type[] iInterfaces, InvocationHandler iHandler) : base(iInterfaces[0])
		{
			_interfaces = iInterfaces;
			_handler = iHandler;
		}

		public static object newProxyInstance(Type[] iInterfaces, InvocationHandler iHandler)
		{
			foreach (Type t in iInterfaces)
				if (!t.IsInterface)
					throw new ArgumentException(t + " is not an interface");
			return new Proxy(iInterfaces, iHandler).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage iMessage)
		{
			IMethodCallMessage call = (IMethodCallMessage)iMessage;
			try
			{
				object result = _handler.invoke(GetTransparentProxy(), (MethodInfo)call.MethodBase, call.Args);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
			catch (Exception e)
			{
				return new ReturnMessage(e, call);
			}
		}

		public string TypeName
		{
			get { return _interfaces[0].FullName; }
			set { }
		}

		public bool CanCastTo(Type iType, object iObject)
		{
			foreach (Type t in _interfaces)
				if (iType.IsAssignableFrom(t))
					return true;
			return false;
		}
	}
}
