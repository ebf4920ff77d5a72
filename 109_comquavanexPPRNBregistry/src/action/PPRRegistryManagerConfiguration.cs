/*
 * Loads one property set for each action settings file found under the install path, then answers
 * questions about each action by its index. init fills an array of JExtProperties, and destroy
 * clears it. The getters read the array directly, so the index they take must run from 0 to
 * size()-1.
 */
using java.util;
using java.io;
using System;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBregistry.action
{
    public class PPRRegistryManagerConfiguration
    {
        private static CATTrace _trace = new CATTrace();
        /// <summary>
        /// Holds one entry per settings file, in the order the search returned them. It is null
        /// until init finds files and again after destroy. A slot stays null when loading its file
        /// threw IOException.
        /// </summary>
        public JExtProperties[] h_settings = null;

        public PPRRegistryManagerConfiguration() 
        {
            h_settings = null;
        }

        public virtual void destroy()
        {
            h_settings = null;
        }
        
        /// <summary> get setting form the rsc directory 
        /// </summary>
        /// <param name="iEnv">the environment
        /// </param>
        public virtual void init(CATEnvironment iEnv)
        {
            _trace.println("PPRRegistryManagerConfiguration init");
            // The search looks in "resources/pprregistry" below the CATInstallPath value. Each
            // returned entry is later used as a base name, with ".settings" appended when the path
            // is built.
            string[] list_file = CATUtilities.searchFileNames(iEnv.getValue("CATInstallPath", null), "resources/pprregistry", ".settings");
            
            if (list_file != null)
            {
                h_settings = new JExtProperties[list_file.Length];
                string file_separator = java.lang.System.getProperty("file.separator");
                for (int i = 0; i < list_file.Length; i++)
                {
                    // Builds a relative path handed to JExtProperties with the environment. For
                    // example, an entry "open" gives "pprregistry/open.settings" where the
                    // separator is "/".
                    String fileNotificationPath = "pprregistry" + file_separator + list_file[i] + ".settings";
                    try
                    {
                        h_settings[i] = new JExtProperties(iEnv, fileNotificationPath, null);
                    }
                    catch (java.io.IOException e)
                    {
                        e.printStackTrace();
                    }
                }
            }
            else
            {
                // With no files found, h_settings keeps its current value, so after construction
                // size() reports zero. These lines print the install path and separators used by
                // the search.
                java.lang.System.err.println("list_file is null. No O2A actions available");
                java.lang.System.err.println("InstallPath=" + iEnv.getValue("CATInstallPath", null));
                java.lang.System.err.println("System file separator=" + java.lang.System.getProperty("file.separator"));
                java.lang.System.err.println("File.pathSeparator=" + File.pathSeparator);
            }
        }
        
        /// <summary> return number of available actions
        /// </summary>
        /// <returns> actions number
        /// </returns>
        public virtual int size()
        {
            // Counts array slots, including any left null by a failed load.
            if (h_settings != null)
            {
                return h_settings.Length;
            }
            
            return 0;
        }
        
        //Checks if the action must be loaded according to the Worspace mode.
        public virtual bool isWPSupported(int pos)
        {
            // A missing key counts as "no"; only a case-insensitive "yes" enables the action in
            // workspace mode.
            String l_wpsSupported = h_settings[pos].getProperty("WPSEnvironmentSupported", "no");
            
            if (String.Compare(l_wpsSupported, "yes", true) == 0)
            {
                return true;
            }
            
            return false;
        }

        //Checks if the action must be loaded according to the portal
        public virtual bool isAvailableInPortal(System.String iPortalID, int pos)
        {
            // A missing key defaults to "all", which matches every portal. Otherwise the value
            // must equal iPortalID, ignoring case.
            String l_PortalEnvironment = h_settings[pos].getProperty("PortalEnvironment", "all");
            if (String.Compare(l_PortalEnvironment,"all", true) == 0 ||
                String.Compare(l_PortalEnvironment,iPortalID, true) == 0)
                return true;
            
            return false;
        }
        
        //Get value of Name key for the pos action
        public virtual String getNameValue(int pos)
        {
            return h_settings[pos].getProperty("Name");
        }

        //Get value of Impl key for the pos action
        public virtual String getImplValue(int pos)
        {
            return h_settings[pos].getProperty("Impl");
        }

        //Get value of Ctrl key for the pos action
        public virtual String getControlerValue(int pos)
        {
            return h_settings[pos].getProperty("Ctrl");
        }
        
        //Get value of Category key for the pos action
        // WARNING: the function returns an array of strings
        public virtual String[] getCategoryValue(int pos)
        {
            String str = h_settings[pos].getProperty("Category");
            
            if (str == null)
                return null;
            
            Vector vect = new Vector();
            
            // Splits on commas and trims each part, so "A, B,C" gives "A", "B" and "C". The loop
            // runs only while a comma sits after the first character. A part starting with a comma
            // therefore stops the splitting and is kept whole: "A,,B" gives "A" and ",B".
            while (str.IndexOf(",") > 0)
            {
                
                String s = str.Substring(0, (str.IndexOf(",")) - (0));
                String s1 = str.Substring(str.IndexOf(",") + 1);
                
                vect.addElement(s.Trim());
                str = s1.Trim();
            }
            vect.addElement(str.Trim());
            String[] res_categories = new String[vect.size()];
            for (int i = 0; i < res_categories.Length; i++)
                res_categories[i] = (String) vect.elementAt(i);
            
            return res_categories;
        }
    }
}
