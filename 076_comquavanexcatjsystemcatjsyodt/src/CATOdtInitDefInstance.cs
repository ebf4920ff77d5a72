using System;

namespace com.quavanex.catjsystem.catjsyodt
{
	public partial class CATOdtInitManager
	{
		public partial class CATOdtInitDef
		{
			/// <summary>The init service of the descriptor's Class, made once; null if it cannot be made.</summary>
			public virtual CATIOdtInitService getInstance()
			{
				if (!_loaded)
				{
					_loaded = true;
					try
					{
						_instance = (CATIOdtInitService)CATServletManager.newInstance(_className);
					}
					catch (Exception e)
					{
						java.lang.System.@out.println("Could not create ODT Init service " + _className + ": " + e.Message);
					}
				}
				return _instance;
			}
		}
	}

	public partial class CATPureCoverage
	{
		/// <summary>Calls the static method of the coverage tool by reflection; ERROR when the tool is absent or fails.</summary>
		private static int staticCall(string className, string methodName, java.lang.Class[] parameterTypes, object[] parameters)
		{
			try
			{
				java.lang.Class c = java.lang.Class.forName(className);
				object r = c.getMethod(methodName, parameterTypes).invoke(null, parameters);
				return r is java.lang.Integer ? ((java.lang.Integer)r).intValue() : OK;
			}
			catch (Exception)
			{
				return ERROR;
			}
		}
	}
}
