using System;

using com.quavanex.catjsystem;
using com.quavanex.enovtranslationservices.utils;

namespace com.quavanex.enovtranslationservices.msg
{
	/// <summary>
	/// An implementation of a CommandServer, described by its name:
	/// name;OS;sources;multiCAD;CPU MHz;memory MB.
	/// </summary>
	public class ENOVCommandServer : CATCommandServer
	{
		int OS;
		java.util.Vector sources;
		int CPUMHz;
		int memoryMB;
		String name;
		bool isMultiCAD;

		public String _iName;

		/// <summary>Constructor with the server name.
		/// 		</summary>
		/// <param name="iName">The ID returned from the resource manager.
		/// 		</param>
		/// <since> V5R15
		/// 		</since>
		public ENOVCommandServer(String iName) : base(iName)
		{
			_iName = iName;

			String installName = iName;
			if (iName.IndexOf(".") != -1)
				installName = iName.Substring(0, iName.IndexOf("."));

			java.util.StringTokenizer params2 = new java.util.StringTokenizer(installName, ";");

			sources = new java.util.Vector();

			if (params2.hasMoreTokens())
				name = params2.nextToken();
			if (params2.hasMoreTokens())
				if (params2.nextToken().ToLower().Equals("windows"))
					OS = ENOVTranslationServicesParser.OS_WINDOWS;
				else
					OS = ENOVTranslationServicesParser.OS_UNIX;
			if (params2.hasMoreTokens())
			{
				String vec = params2.nextToken();
				java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(vec, ",");
				while (tokenizer.hasMoreTokens())
					sources.addElement(tokenizer.nextToken());
			}
			if (params2.hasMoreTokens())
			{
				java.lang.Boolean t = new java.lang.Boolean(params2.nextToken());
				this.isMultiCAD = t.booleanValue();
			}
			if (params2.hasMoreTokens())
				CPUMHz = System.Int32.Parse(params2.nextToken());
			if (params2.hasMoreTokens())
				memoryMB = System.Int32.Parse(params2.nextToken());
		}

		public override int getCPUMHz()
		{
			return CPUMHz;
		}

		public override int getMemoryMB()
		{
			return memoryMB;
		}

		public override int getOS()
		{
			return OS;
		}

		/// <summary>
		/// The match is exact and case-sensitive against the comma-separated source tokens.
		/// </summary>
		public override bool supportsSource(String src)
		{
			return sources.contains(src);
		}

		public override int countSupportedSources()
		{
			return sources.size();
		}

		/// <summary>Overrides default execute method with byte arrays as input/output.</summary>
		/// <param name="iCommand">         Command to Launch
		/// 		</param>
		/// <param name="iArgs">            Byte Array receiving command args
		/// 		</param>
		/// <param name="iAffinity">        affinity
		/// 		</param>
		/// <param name="iTimeOut">         Time out 
		/// 		</param>
		/// <returns>         Byte Array Receiving the result of the command
		/// 		</returns>
		/// <since> V5R15
		/// 		</since>
		public override sbyte[] execute(String iCommand, sbyte[] iArgs, Object iAffinity, int iTimeOut)
		{
			return base.execute(iCommand, iArgs, iAffinity, iTimeOut);
		}

		/// <summary>Overrides default execute method with Strings as input/output.</summary>
		/// <param name="iCommand">         Command to Launch
		/// 		</param>
		/// <param name="iArgs">            String receiving command args
		/// 		</param>
		/// <param name="iAffinity">        affinity
		/// 		</param>
		/// <param name="iTimeOut">         Time out 
		/// 		</param>
		/// <returns>         String Receiving the result of the command
		/// 		</returns>
		/// <since> V5R15
		/// 		</since>
		public override String execute(String iCommand, String iArgs, Object iAffinity, int iTimeOut)
		{
			return base.execute(iCommand, iArgs, iAffinity, iTimeOut);
		}

		public override String getName()
		{
			return name;
		}

		public virtual bool handlesMultiCAD()
		{
			return isMultiCAD;
		}
	}
}
