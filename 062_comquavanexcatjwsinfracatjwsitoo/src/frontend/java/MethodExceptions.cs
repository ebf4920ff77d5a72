namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{
	/// <summary>
	/// The exceptions a compiled interface method declares (its JavaThrownExceptions attribute,
	/// "n;pkg/Class;..."), which the J# runtime replacement's Method does not give.
	/// </summary>
	internal static class MethodExceptions
	{
		public static global::java.lang.Class[] getExceptionTypes(this global::java.lang.reflect.Method method)
		{
			System.Reflection.MethodInfo info = (System.Reflection.MethodInfo) typeof(global::java.lang.reflect.Method).GetField("m", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(method);
			global::java.util.List types = new global::java.util.ArrayList();
			foreach (com.ms.vjsharp.cor.JavaThrownExceptions a in info.GetCustomAttributes(typeof(com.ms.vjsharp.cor.JavaThrownExceptions), true))
			{
				string[] names = a.exceptions.Split(';');
				for (int i = 1; i < names.Length; i++)
					if (names[i].Length > 0)
						types.add(global::java.lang.Class.forName(names[i].Replace('/', '.')));
			}
			return (global::java.lang.Class[]) types.toArray(new global::java.lang.Class[types.size()]);
		}
	}
}
