namespace com.quavanex.catjwsinfra
{
	using com.quavanex.catjsystem;

	// The tracer by name and the "[Class.method] " prefix of each traced line.
	public sealed partial class TraceUtils
	{
		public static CATTrace getTracer(System.String name)
		{
			return CATTrace.getTrace(name);
		}

		private static System.String getCurrentMethodName()
		{
			System.Reflection.MethodBase m = new System.Diagnostics.StackTrace(2).GetFrame(0)?.GetMethod();
			return m == null ? "" : "[" + m.DeclaringType.Name + "." + m.Name + "] ";
		}
	}
}
