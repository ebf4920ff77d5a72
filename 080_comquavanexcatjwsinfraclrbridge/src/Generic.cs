/*
 * Three RealProxy classes that translate calls between a COM-facing C# interface and a Java-typed
 * object. Each matches methods by name and converts every argument through ClrConverter.
 * GenericClrBean wraps a Java bean and exposes only get/set accessors, using per-type method
 * tables cached in static hashtables; its static helpers unwrap proxies to Java objects or rewrap
 * Java objects as proxies. GenericClrProxy forwards COM interface calls to a Java target,
 * converting arguments in and back out, and answers getComIID from the Guid attribute.
 * GenericClrStub runs the reverse direction, from Java-typed callers to a native stub created
 * through EnvironmentClr.createStub.
 */
using System;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections;
using com.quavanex.catjsystem;


namespace com.quavanex.catjwsinfra.clrbridge
{
	/// <summary>
	/// Summary description for GenericClrBean.
	/// </summary>
	public class GenericClrBean : RealProxy
	{
		/// <summary>
		/// Runs before any instance is built, so both caches and the trace exist before the
		/// constructor reads them.
		/// </summary>
		static GenericClrBean()
		{
			_trace = CATTrace.getTrace("CppDispatcher");

			_javaTypeToJavaMethodTable = new System.Collections.Hashtable();
			_comTypeToCsMethodTable = new System.Collections.Hashtable();
		}

		//*************
		// UTILITY
		//*************

		private static System.Collections.Hashtable getJavaMethodTable(Type javaType)
		{
			// Builds the table once per Java type and caches it. Converters are prepared for each
			// accessor so that Invoke can convert values later.
			Hashtable methodTable = (Hashtable)_javaTypeToJavaMethodTable[javaType];

			if(methodTable == null)
			{
				methodTable = new System.Collections.Hashtable();

				MethodInfo[] mi = javaType.GetMethods();

				foreach(MethodInfo m in mi)
				{
					// && binds tighter than ||, so the test is two whole alternatives: getName()
					// returning a value qualifies, setName(x) returning void qualifies, and
					// getName(int) does not.
					if(m.Name.StartsWith("get") && m.GetParameters().Length==0 && !m.ReturnType.Equals(typeof(void)) ||
						m.Name.StartsWith("set") && m.GetParameters().Length==1 && m.ReturnType.Equals(typeof(void)))
					{
						// Lookup is by name only, so two accessors with the same name make
						// Hashtable.Add throw ArgumentException.
						methodTable.Add(m.Name, m);
            ClrConverter.createConvertersForMethod(m);
					}
				}

				_javaTypeToJavaMethodTable.Add(javaType, methodTable);
			}

			return methodTable;
		}

		/// <summary>
		/// Uses only the first interface of comType, in GetInterfaces order, that is not
		/// ICATJWSComInterface; its accessors are filtered exactly as in the Java table.
		/// </summary>
		private static System.Collections.Hashtable getCsMethodTable(Type comType)
		{
			Hashtable methodTable = (Hashtable)_comTypeToCsMethodTable[comType];

			if(methodTable == null)
			{
				methodTable = new System.Collections.Hashtable();

				Type[] typeList = comType.GetInterfaces();

        foreach(Type type in typeList)
        {
          if(!type.Equals(typeof(ICATJWSComInterface)))
          {
		        MethodInfo[] mi = type.GetMethods();

      				foreach(MethodInfo m in mi)
      				{
      					if(m.Name.StartsWith("get") && m.GetParameters().Length==0 && !m.ReturnType.Equals(typeof(void)) ||
      						m.Name.StartsWith("set") && m.GetParameters().Length==1 && m.ReturnType.Equals(typeof(void)))
      					{
      						methodTable.Add(m.Name, m);

        					if(_trace.isActivated()) _trace.println("Registering C# method: " + m);
      					}
      				}
				
            // Stops after one interface, so accessors declared on any further interfaces are not
            // registered.
            break;
          }
        }

				_comTypeToCsMethodTable.Add(comType, methodTable);
			}

			return methodTable;
		}

		//*************
		// USER'S
		//*************

		private Type _comType;
		private Type _javaType;
		/// <summary>
		/// Public so that the static binding helpers can read it and BuildFromJavaType can retarget
		/// an existing proxy.
		/// </summary>
		public Object _target;

		private Hashtable _methodNameToJavaMethodInfo;
		private Hashtable _methodNameToCsMethodInfo;

		private static Hashtable _javaTypeToJavaMethodTable;
		private static Hashtable _comTypeToCsMethodTable;

		private static CATTrace _trace;

		/// <summary>
		/// The proxy is typed by comType, the Java type is the target's runtime type, and both
		/// method tables come from the static caches, so instances for the same types share them.
		/// </summary>
		public GenericClrBean(Type comType, Object target) : base(comType)
		{
			_comType = comType;
			_javaType = target.GetType();

			if(_trace.isActivated())
				_trace.println("GenericClrBean(" + _comType + ", " + _javaType + ")");

			_target = target;

			_methodNameToJavaMethodInfo = getJavaMethodTable(_javaType);
			_methodNameToCsMethodInfo = getCsMethodTable(_comType);
		}

		//*************
		// INVOKE
		//*************

		public override IMessage Invoke(IMessage message)
		{
			// Calls are dispatched by method name, and only names present in both tables can reach
			// the Java target.
			try
			{
				IMethodCallMessage call = (IMethodCallMessage) message;

				if(_trace.isActivated())
					_trace.println("GenericClrBean.Invoke(" + call.MethodName + ")");

				ReturnMessage ret = null;

				Object[] inArgs = call.Args;

				// "equals" compares the wrapped Java targets, so the argument must itself be a
				// GenericClrBean transparent proxy; a null argument gives false.
				if(call.MethodName.Equals("equals"))
				{
					bool result = false;

					if(inArgs[0]!=null)
					{
						GenericClrBean other = (GenericClrBean)RemotingServices.GetRealProxy(inArgs[0]);
						result = _target.Equals(other._target);
					}

					ret = new ReturnMessage(result, null, 0, null, call);
				}
				else
				{
					// For a getter the array stays empty; for a setter only slot 0 is filled
					// below.
					Object[] javaArgs = new Object[inArgs.Length];

					MethodInfo miJava = (MethodInfo)_methodNameToJavaMethodInfo[call.MethodName];
					MethodInfo miCs = (MethodInfo)_methodNameToCsMethodInfo[call.MethodName];

					ParameterInfo[] javaPi = miJava.GetParameters();
					ParameterInfo[] csPi = miCs.GetParameters();

					// Jeej this is a setter and I know how to deal with it... Can we say better YOUPIE !!
					if(call.MethodName.StartsWith("set"))
					{
						Type javaParameterType = javaPi[0].ParameterType;
						Type csParameterType = csPi[0].ParameterType;

						// Converts the C# setter value into the Java parameter type and writes it
						// into slot 0.
						ClrConverter.convertToJava(inArgs[0], csParameterType, ref javaArgs[0], javaParameterType);
					}

					try
					{
						Object outArg = null;

						Object outJavaArg = miJava.Invoke(_target, javaArgs);

						// Only a non-void result is converted, so a setter returns a null outArg.
						if(!miJava.ReturnType.Equals(typeof(void)))
							ClrConverter.buildFromJava(outJavaArg, miJava.ReturnType, ref outArg, miCs.ReturnType);

						ret = new ReturnMessage(outArg, inArgs, inArgs != null ? inArgs.Length : 0, null, call);
					}
					catch(System.Reflection.TargetInvocationException e)
					{
						// An exception thrown by the Java method is unwrapped and returned through
						// the message, so the caller sees the original exception.
						ret = new ReturnMessage(e.InnerException, call);
					}
				}

				return ret;
			}
			catch(System.Exception e)
			{
				// Any other failure, such as a cast or a missing method entry, is logged and
				// rethrown.
				_trace.println("Internal GenericClrBean error: " + e);
				throw e;
			}
		}
    

    //*************
    // BINDING
    //*************

    public static void ConvertToJavaType(Object iClrBean, ref Object oJavaBean)
    {
      // Unwraps a GenericClrBean proxy to its Java object; null maps to null.
      if(iClrBean == null)
        oJavaBean = null;
      else
      {
        GenericClrBean proxy = (GenericClrBean)RemotingServices.GetRealProxy(iClrBean);
        oJavaBean = proxy._target;
      }
    }

    /// <summary>
    /// Reuses an existing proxy in oClrBean by retargeting it; otherwise it builds a new proxy for
    /// the C# type mapped from the Java object's runtime type.
    /// </summary>
    public static void BuildFromJavaType(Object iJavaBean, ref Object oClrBean)
    {
      if(iJavaBean == null)
        oClrBean = null;
      else
      {
        if(oClrBean == null)
        {
          Type javaType = iJavaBean.GetType();
          Type csType = ClrConverter.javaTypeToCsProxy(javaType);

          oClrBean = new GenericClrBean(csType, iJavaBean).GetTransparentProxy();
        }

        GenericClrBean factory = (GenericClrBean)RemotingServices.GetRealProxy(oClrBean);
        // Retargeting changes what every holder of this same proxy sees.
        factory._target = iJavaBean;
      }
    }


    public static void ConvertToJavaHolder(Object iClrBean, ref Object oJavaBeanHolder)
    {
      // The holder must be non-null and have a setValue method; it receives the unwrapped Java
      // object, or null.
      System.Reflection.MethodInfo m = oJavaBeanHolder.GetType().GetMethod("setValue");

      Object javaBean = null;

      if(iClrBean != null)
      {
        GenericClrBean proxy = (GenericClrBean)RemotingServices.GetRealProxy(iClrBean);
        javaBean = proxy._target;
      }
      
      m.Invoke(oJavaBeanHolder, new Object[1]{javaBean});
    }

    public static void BuildFromJavaHolder(Object iJavaBeanHolder, ref Object oClrBean)
    {
      if(iJavaBeanHolder == null)
        oClrBean = null;
      else
      {
        // Reads the holder's getValue result and wraps it the same way BuildFromJavaType does.
        System.Reflection.MethodInfo m = iJavaBeanHolder.GetType().GetMethod("getValue");

        Object iJavaBean = m.Invoke(iJavaBeanHolder, new Object[0]);

        GenericClrBean.BuildFromJavaType(iJavaBean, ref oClrBean);
      }
    }
  }

	/// <summary>
	/// Summary description for GenericClrProxy.
	/// </summary>
	public class GenericClrProxy : RealProxy
	{
		//*************
		// USER'S
		//*************

		private Type _comType;
		private Type _javaType;
		private Object _target;

		private Hashtable _methodNameToJavaMethodInfo;
		private Hashtable _methodNameToCsMethodInfo;

		private static CATTrace _trace = CATTrace.getTrace("CppDispatcher");

		/// <summary>
		/// Unlike GenericClrBean, it registers every public Java method and every method of each
		/// COM interface except ICATJWSComInterface, with no cache; a repeated name across them
		/// makes Add throw.
		/// </summary>
		public GenericClrProxy(Type comType, Type javaType, Object target) : base(comType)
		{
			_comType = comType;
			_javaType = javaType;

			if(_trace.isActivated())
				_trace.println("GenericClrProxy(" + _comType + ", " + _javaType + ")");

			_target = target;

			// Forward

			_methodNameToJavaMethodInfo = new Hashtable();

			MethodInfo[] mi = _javaType.GetMethods();

			foreach(MethodInfo m in mi)
      {
				_methodNameToJavaMethodInfo.Add(m.Name, m);
        ClrConverter.createConvertersForMethod(m);
      }

			// Backward

			_methodNameToCsMethodInfo = new Hashtable();

			Type[] typeList = _comType.GetInterfaces();

			foreach(Type type in typeList)
			{
				if(!type.Equals(typeof(ICATJWSComInterface)))
				{
					mi = type.GetMethods();

					foreach(MethodInfo m in mi)
					{
						if(_trace.isActivated()) _trace.println("Registering method: " + m);
						_methodNameToCsMethodInfo.Add(m.Name, m);
					}
				}
			}
		}

		//*************
		// INVOKE
		//*************

		public override IMessage Invoke(IMessage message)
		{
			try
			{
				IMethodCallMessage call = (IMethodCallMessage) message;

				ReturnMessage ret = null;

				// Answered locally from the Guid attribute of the COM type, without reaching the
				// Java target.
				if(call.MethodName.Equals("getComIID"))
				{
					GuidAttribute guid = ClrConverter.GetGuidAttribute(_comType);
					if(_trace.isActivated()) _trace.println("GenericClrProxy.getComIID() = " + guid.Value);
					ret = new ReturnMessage(guid.Value, null, 0, null, call);
				}
				else
				{
					if(_trace.isActivated())
						_trace.println("GenericClrProxy.Invoke(" + call.MethodName + ")");

					Object[] inAndOutArgs = call.Args;
					// Parameters are matched by position, so the Java and C# methods must have the
					// same count and order.
					Object[] javaInAndOutArgs = new Object[inAndOutArgs.Length];

					MethodInfo miJava = (MethodInfo)_methodNameToJavaMethodInfo[call.MethodName];
					MethodInfo miCs = (MethodInfo)_methodNameToCsMethodInfo[call.MethodName];

					ParameterInfo[] javaPi = miJava.GetParameters();
					ParameterInfo[] csPi = miCs.GetParameters();

					for(int i=0; i < inAndOutArgs.Length; i++)
					{
						Type javaParameterType = javaPi[i].ParameterType;
						Type csParameterType = csPi[i].ParameterType;

						ClrConverter.convertToJava(inAndOutArgs[i], csParameterType, ref javaInAndOutArgs[i], javaParameterType);
					}

					try
					{
						Object outArg = null;

						// Naked call
						Object javaOutArg = miJava.Invoke(_target, javaInAndOutArgs);

						// After the call, every slot is converted back into call.Args, so by-ref
						// values travel back through the ReturnMessage out arguments.
						for(int i=0; i < inAndOutArgs.Length; i++)
						{
							Type javaParameterType = javaPi[i].ParameterType;
							Type csParameterType = csPi[i].ParameterType;

							ClrConverter.buildFromJava(javaInAndOutArgs[i], javaParameterType, ref inAndOutArgs[i], csParameterType);
						}

						if(!miJava.ReturnType.Equals(typeof(void)))
							ClrConverter.buildFromJava(javaOutArg, miJava.ReturnType, ref outArg, miCs.ReturnType);

						ret = new ReturnMessage(outArg, inAndOutArgs, inAndOutArgs != null ? inAndOutArgs.Length : 0, null, call);
					}
					catch(System.Reflection.TargetInvocationException e)
					{
						ret = new ReturnMessage(e.InnerException, call);
					}
				}

				return ret;
			}
			catch(System.Exception e)
			{
				_trace.println("Internal GenericClrProxy error: " + e);
				throw e;
			}
		}
	}

	/// <summary>
	/// Summary description for GenericClrStub.
	/// </summary>
	public class GenericClrStub : RealProxy
	{
		private Type _comType;
		private Type _javaType;
		private Object _target;

		private Hashtable _methodNameToJavaMethodInfo;
		private Hashtable _methodNameToCsMethodInfo;

		private static CATTrace _trace = CATTrace.getTrace("CppDispatcher");

		/// <summary>
		/// The base is given javaType, so callers see the Java interface. A failing createStub is
		/// only traced and leaves _target null.
		/// </summary>
		public GenericClrStub(Type javaType, Type comType, String clsid, String comStubName, String comStubLibraryName) : base(javaType)
		{
			if(_trace.isActivated())
			{
				_trace.println("Instantiating V5 C++ component");
				_trace.println("CLSID = " + clsid);
				_trace.println("COM stub name = " + comStubName);
				_trace.println("COM stub library = " + comStubLibraryName);
			}

			try
			{
				_target = EnvironmentClr.createStub(clsid, comStubName, comStubLibraryName);
			}
			catch(System.Exception e)
			{
				if(_trace.isActivated())
					_trace.println(e.ToString());
			}

			_javaType = javaType;
			_comType = comType;

			// Backward

			_methodNameToJavaMethodInfo = new Hashtable();

			// Here the Java table takes all Java methods and the C# table takes the COM type's own
			// methods, both keyed by name.
			MethodInfo[] mi = _javaType.GetMethods();

			foreach(MethodInfo m in mi)
      {
				_methodNameToJavaMethodInfo.Add(m.Name, m);
        ClrConverter.createConvertersForMethod(m);
      }

			// Forward

			_methodNameToCsMethodInfo = new Hashtable();

			mi = _comType.GetMethods();

			foreach(MethodInfo m in mi)
				_methodNameToCsMethodInfo.Add(m.Name, m);
		}

		public override IMessage Invoke(IMessage message)
		{
			try
			{
				IMethodCallMessage call = (IMethodCallMessage) message;

				if(_trace.isActivated())
					_trace.println("GenericClrStub.Invoke(" + call.MethodName + ")");

				ReturnMessage ret = null;

				// GetType is answered with the Java type and never reaches the native stub.
				if(call.MethodName.Equals("GetType"))
					ret = new ReturnMessage(_javaType, call.Args, 0, null, call);
				else
				{
					// The direction is reversed: call.Args holds Java values, which are built into
					// C# values before the COM call.
					Object[] javaInAndOutArgs = call.Args;
					Object[] inAndOutArgs = new Object[javaInAndOutArgs.Length];

					MethodInfo miJava = (MethodInfo)_methodNameToJavaMethodInfo[call.MethodName];
					MethodInfo miCs = (MethodInfo)_methodNameToCsMethodInfo[call.MethodName];

					ParameterInfo[] javaPi = miJava.GetParameters();
					ParameterInfo[] csPi = miCs.GetParameters();

					for(int i=0; i < javaInAndOutArgs.Length; i++)
					{
						Type javaParameterType = javaPi[i].ParameterType;
						Type csParameterType = csPi[i].ParameterType;

						ClrConverter.buildFromJava(javaInAndOutArgs[i], javaParameterType, ref inAndOutArgs[i], csParameterType);
					}

					try
					{
						Object outArg = null;

						// Naked call
						Object csOutArg = miCs.Invoke(_target, inAndOutArgs);

						// Values the COM method changed are converted back into the Java argument
						// array that the caller receives.
						for(int i=0; i < javaInAndOutArgs.Length; i++)
						{
							Type javaParameterType = javaPi[i].ParameterType;
							Type csParameterType = csPi[i].ParameterType;

							ClrConverter.convertToJava(inAndOutArgs[i], csParameterType, ref javaInAndOutArgs[i], javaParameterType);
						}

						if(!miJava.ReturnType.Equals(typeof(void)))
							ClrConverter.convertToJava(csOutArg, miCs.ReturnType, ref outArg, miJava.ReturnType);

						ret = new ReturnMessage(outArg, javaInAndOutArgs, javaInAndOutArgs != null ? javaInAndOutArgs.Length : 0, null, call);
					}
					catch(System.Reflection.TargetInvocationException e)
					{
						// The COM method's own exception is unwrapped and handed to the Java-typed
						// caller.
						ret = new ReturnMessage(e.InnerException, call);
					}
				}

				return ret;
			}
			catch(System.Exception e)
			{
				_trace.println("Internal GenericStubProxy error: " + e);
				throw e;
			}
		}
	}


}
