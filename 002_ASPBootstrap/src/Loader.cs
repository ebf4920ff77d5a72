/*
 * Loads a loader assembly at run time and calls its createInstance through a static wrapper. The
 * first createInstance call runs the private constructor, which reads app settings to send Java
 * standard streams to files, sets environment variables, prepends each install root's code\bin to
 * PATH and loads V5JsyClrLoader.dll from the first root that has it. Later calls reuse the cached
 * object and MethodInfo.
 */
using System;
using System.Reflection;
using System.IO;

using System.Security;
using System.Configuration;
using System.Security.Policy;
using System.Runtime.InteropServices;

namespace ASPBootstrap
{
    public class Loader
    {
        public static bool SetEnvironmentVariable(String varkey, String varvalue)
        {
            System.Environment.SetEnvironmentVariable(varkey, varvalue);
            return true;
        }

        private Loader()
        {
            try
            {
                SecurityManager.SecurityEnabled=false;
            
            	try
            	{
					// Stream redirection errors are only logged so the install-path setup below
					// still runs; files open in append mode.
					String stdoutFile=ConfigurationSettings.AppSettings.Get("CATStdoutFile");
					String stderrFile=ConfigurationSettings.AppSettings.Get("CATStderrFile");
					if(stdoutFile!=null)
                       java.lang.System.setOut(new java.io.PrintStream(new java.io.FileOutputStream(stdoutFile,true)));	  
					if(stderrFile!=null)
                       java.lang.System.setErr(new java.io.PrintStream(new java.io.FileOutputStream(stderrFile,true)));	  
            	}
				catch(System.Exception x)
				{
					Console.WriteLine(x);
				}
                String catInstallPath=ConfigurationSettings.AppSettings.Get("CATInstallPath");
				if(catInstallPath!=null)
				{				   
				   // Roots are separated by semicolons and searched in the order given.
				   String[] catInstallPaths=catInstallPath.Split(';');

				   SetEnvironmentVariable("CATInstallPath",catInstallPath);
				   SetEnvironmentVariable("CATJsyClrLoaderDebug","true");
                   String path=System.Environment.GetEnvironmentVariable("PATH");
                   String CATPath="";                   
                   // For "C:\A;C:\B" this yields "C:\A\code\bin;C:\B\code\bin;" (with the platform's
                   // separators) placed ahead of the existing PATH.
                   foreach(String atCATInstallPath in catInstallPaths)CATPath=CATPath+Path.Combine(atCATInstallPath,"code","bin")+Path.PathSeparator;
				   // PATH is changed before the assembly loads, so whatever it finds through PATH
				   // sees the bin folders.
				   SetEnvironmentVariable("PATH",CATPath+path);
                   foreach(String atCATInstallPath in catInstallPaths)
                   {
                      String loaderFilename=Path.Combine(atCATInstallPath,"code","clr","V5JsyClrLoader.dll");
					  if(File.Exists(loaderFilename))
					  {						    
				         // LoadFile requires an absolute path, hence GetFullPath.
				         Assembly loaderAssembly = Assembly.LoadFile(Path.GetFullPath(loaderFilename));                         
                         _clrLoaderObject=loaderAssembly.CreateInstance("com.quavanex.v5jsystem.v5jsyclrloader.CATLoader",false);
                         _createInstance=_clrLoaderObject.GetType().GetMethod("createInstance");
						 break;
					  }					 
				   }
				}
           }
           catch(System.Exception x)
           {
               // Setup errors are swallowed, leaving _createInstance null if no loader was found.
               System.Console.WriteLine(x.ToString());
           }
        }
	
		public static object createInstance(String iDllName,String iTypeName)
        {
           // The constructor runs only to fill the static fields; if it leaves _createInstance
           // null, the Invoke below throws.
           if(_createInstance==null)
              new Loader();            
           return _createInstance.Invoke(_clrLoaderObject,new Object[]{iDllName,iTypeName});
        }

        /// <summary>
        /// Set once by the constructor and shared by every caller.
        /// </summary>
        private static MethodInfo _createInstance=null;
        private static Object _clrLoaderObject=null;
    }
}
