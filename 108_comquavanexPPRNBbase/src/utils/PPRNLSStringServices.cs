using System;
using System.Collections;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	/// <summary> Services on LSString mechanism.
	/// </summary>
	public class PPRNLSStringServices
	{
		/// <summary> Constant SEARCH_INTERNAL_NAME
		/// </summary>
		public const int SEARCH_INTERNAL_NAME = 1;
		
		/// <summary> Constant SEARCH_NLS_NAME
		/// </summary>
		public const int SEARCH_NLS_NAME = 2;
		
		/// <summary>
		/// Equals SEARCH_INTERNAL_NAME | SEARCH_NLS_NAME, so the two-argument lookups that OR the
		/// flags search both names.
		/// </summary>
		public const int SEARCH_BOTH = 3;
		
		/// <summary> Field _trace
		/// </summary>
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.CATJSyMonitorLauncher.retrieveMonitor("PPRVPMBase.Inf.PPRNLSStringsServices");

        /// <summary> convertToString the method
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="s">The com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[]
        /// </param>
        public static System.String[] convertToString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] s)
        {
            // Defaults to the localized names.
            return convertToString(iSession, s, false);
        }


        /// <summary> convertToString the method
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="s">The com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF
        /// </param>
        public static System.String[] convertToString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF s)
        {
            return convertToString(iSession, s, false);
        }

        /// <summary> convertToString the method
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="s">The com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[]
        /// </param>
        /// <param name="useInternal">True if we want to convert values to internal names
        /// </param>
        public static System.String[] convertToString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] s, bool useInternal)
        {
            System.String[] names = null;
            if (s != null)
            {
                int s_length = s.Length;
                // An array length is never negative, so the guard does nothing; the result has the
                // same length as the input.
                names = new System.String[s_length < 0 ? 0 : s_length];
                for (int i = 0; i < s.Length; i++)
                {
                    // Null elements stay as null entries, so indices still line up with the input.
                    names[i] = (s[i] != null) ? ((useInternal == false) ? s[i].getNLSName(iSession) : s[i].getInternalName()) : null;
                }
            }
            return names;
        }

        /// <summary> convertToString the method
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="s">The com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF
        /// </param>
        /// <param name="useInternal">True if we want to convert values to internal names
        /// </param>
        public static System.String[] convertToString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF s, bool useInternal)
        {
            System.String[] names = null;
            if (s != null)
            {
                // Every index up to getNameCount is read, with no null check on the entries.
                int length = s.getNameCount();
                int s_length = length;
                names = new System.String[s_length];
                for (int i = 0; i < length; i++)
                {
                    names[i] = (useInternal == false) ? s.getNLSName(iSession, i) : s.getInternalName(i);
                }
            }

            return names;
        }

        /// <summary> Filters a list (with filter as a ";" seprated list of RE ) to form a new match only model list.
        /// The filter has got XPath syntax filter : eg: ".;.*;col=#0" or "[^.]*.[^.]*;[^.]*"
        /// </summary>
        /// <param name="list">The PPRNLSStringIF[] to filter
        /// </param>
        /// <param name="filter">The ";" seprated list of RE to filter the list
        /// </param>
        /// <returns> The new match only modellist.
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] filterList(com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, System.String filter)
        {
            System.String[] filters = null;
            if (filter != null)
            {
                // StringTokenizer drops empty patterns, so ";a;;b;" gives the two filters "a" and
                // "b".
                java.util.StringTokenizer tp = new java.util.StringTokenizer(filter, ";");
                int f_length = tp.countTokens();
                filters = new System.String[f_length < 0 ? 0 : f_length];
                for (int i = 0; i < filters.Length; i++)
                {
                    filters[i] = tp.nextToken();
                }
            }

            // A null filter string reaches the array overload as a null array, which returns the
            // list unchanged.
            return filterList(list, filters);
        }

        /// <summary> Filters a list (with filter as a ";" seprated list of RE ) to form a new match only model list.
        /// The filter has got XPath syntax filter : eg: ".;.*;col=#0" or "[^.]*.[^.]*;[^.]*"
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringArrayIF to filter
        /// </param>
        /// <param name="filter">The ";" seprated list of RE to filter the list
        /// </param>
        /// <returns> The new match only modellist.
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF filterList(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String filter)
        {
            System.String[] filters = null;
            if (filter != null)
            {
                java.util.StringTokenizer tp = new java.util.StringTokenizer(filter, ";");
                int f_length = tp.countTokens();
                filters = new System.String[f_length < 0 ? 0 : f_length];
                for (int i = 0; i < filters.Length; i++)
                {
                    filters[i] = tp.nextToken();
                }
            }

            return filterList(iSession, list, filters);
        }


        /// <summary> Filters a list (with filter as a ";" seprated list of RE ) to form a new match only model list.
        /// The filter has got XPath syntax filter : eg: ".;.*;col=#0" or "[^.]*.[^.]*;[^.]*"
        /// </summary>
        /// <param name="list">The PPRNLSStringIF[] to filter
        /// </param>
        /// <param name="filters">The {@link String[]} to filter the list
        /// </param>
        /// <returns> The new match only modellist.
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] filterList(com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, System.String[] filters)
        {
            // With no list, a null filter array or an empty filter array, the same list instance
            // is returned and not a copy.
            com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] filtered_list = list;
            if ((list != null) && (filters != null) && (filters.Length != 0))
            {
                ArrayList pathnames = new ArrayList();
                com.quavanex.PPRNBbase.query.filter.PPRTextFilterServices filter = new com.quavanex.PPRNBbase.query.filter.PPRTextFilterServices();
                bool match = false;
                for (int i = 0; i < list.Length; i++)
                {
                    match = false;
                    // The filters are ORed: the first one that matches stops the inner loop.
                    for (int j = 0; (match == false) && (j < filters.Length); j++)
                    {
                        filter.setFilter(filters[j]);
                        // A null element never matches, so it is dropped from the result.
                        if (list[i] != null)
                            match = filter.matchFilter(list[i].getInternalName());
                    }
                    if (match)
                    {
                        pathnames.Add(list[i]);
                    }
                    else
                        _trace.traceText("Non matching element = " + list[i]);
                }

                int pnames_length = pathnames.Count;

                // The filtered array keeps the input order and holds only the matching elements.
                filtered_list = new com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[pnames_length < 0 ? 0 : pnames_length];
				pathnames.CopyTo(filtered_list);
            }



            return filtered_list;
        }

        /// <summary> Filters a list (with filter as a ";" seprated list of RE ) to form a new match only model list.
        /// The filter has got XPath syntax filter : eg: ".;.*;col=#0" or "[^.]*.[^.]*;[^.]*"
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringArrayIF to filter
        /// </param>
        /// <param name="filters">The {@link String[]} to filter the list
        /// </param>
        /// <returns> The new match only modellist.
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF filterList(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String[] filters)
        {
            com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF filtered_list = list;
            if ((list != null) && (filters != null) && (filters.Length != 0))
            {
                // The two vectors are filled together, so index i refers to the same entry in
                // both.
                java.util.Vector internalNames = new java.util.Vector();
                java.util.Vector NLSNames = new java.util.Vector();
                com.quavanex.PPRNBbase.query.filter.PPRTextFilterServices fFilter = new com.quavanex.PPRNBbase.query.filter.PPRTextFilterServices();
                bool match = false;
                int l_length = list.getNameCount();
                System.String intName = null;
                for (int i = 0; i < l_length; i++)
                {
                    match = false;
                    for (int j = 0; (match == false) && (j < filters.Length); j++)
                    {
                        fFilter.setFilter(filters[j]);
                        // Matching is done on the internal name only, never on the localized name.
                        intName = list.getInternalName(i);
                        if (intName != null)
                            match = fFilter.matchFilter(intName);
                    }
                    if (match)
                    {
                        internalNames.addElement(intName);
                        // The localized name is read only for entries that are kept.
                        NLSNames.addElement(list.getNLSName(iSession, i));
                    }
                    else
                        _trace.traceText("Non matching element = " + intName);
                }
                // The result is a new array object, even when every entry matched.
                filtered_list = new com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSStringArray(internalNames, NLSNames);
            }

            return filtered_list;
        }

        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringIF[] to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <param name="searchMode">The searchMode to look for, a combinaison of PPRNLSStringServices.SEARCH_INTERNAL_NAME
        /// and PPRNLSStringServices.SEARCH_NLS_NAME
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getNLSString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, System.String name, int searchMode)
        {
            com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF ret_val = null;

            if ((list != null) && (name != null))
            {
                // Only the values 1, 2 and 3 are recognised; any other searchMode matches nothing,
                // so the method returns null.
                bool use_internal = (searchMode == PPRNLSStringServices.SEARCH_INTERNAL_NAME) || (searchMode == PPRNLSStringServices.SEARCH_BOTH);
                bool use_nls = (searchMode == PPRNLSStringServices.SEARCH_NLS_NAME) || (searchMode == PPRNLSStringServices.SEARCH_BOTH);

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        // Returns the first element that matches; when both modes are on, the
                        // internal name is checked before the localized name.
                        if (((use_internal == true) && (System.String.Equals(name, list[i].getInternalName()))) ||
                            ((use_nls == true) && (System.String.Equals(name, list[i].getNLSName(iSession)))))
                        {
                            ret_val = list[i];
                            break;
                        }
                    }
                }
            }
            return ret_val;
        }

        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringIF[] to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <param name="searchMode">The searchMode to look for, a combinaison of PPRNLSStringServices.SEARCH_INTERNAL_NAME
        /// and PPRNLSStringServices.SEARCH_NLS_NAME
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static System.String getNLSName(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, System.String name, int searchMode)
        {
            // If nothing is found, the name given is returned as it is, so a caller cannot tell a
            // miss from a name that is already localized.
            System.String ret_val = name;
            com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF t = getNLSString(iSession, list, name, searchMode);
            if (t != null)
            {
                // A found element with a null localized name returns null here, unlike the array
                // overload, which falls back to the name given.
                ret_val = t.getNLSName(iSession);
            }
            return ret_val;
        }

        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringIF to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static System.String getNLSName(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, System.String name)
        {
            // The OR gives 3, which is SEARCH_BOTH.
            return getNLSName(iSession, list, name, PPRNLSStringServices.SEARCH_NLS_NAME | PPRNLSStringServices.SEARCH_INTERNAL_NAME);
        }

        /// <summary> get the indice of the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringArrayIF to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <returns> The indice of the element in the list
        /// </returns>
        public static int getNLSStringIndex(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String name, int searchMode)
        {
            // -1 means not found, and also null list or null name.
            int ret_val = -1;

            if ((list != null) && (name != null))
            {
                bool use_internal = (searchMode == PPRNLSStringServices.SEARCH_INTERNAL_NAME) || (searchMode == PPRNLSStringServices.SEARCH_BOTH);
                bool use_nls = (searchMode == PPRNLSStringServices.SEARCH_NLS_NAME) || (searchMode == PPRNLSStringServices.SEARCH_BOTH);
                int list_length = list.getNameCount();

                for (int i = 0; i < list_length; i++)
                {
                    // Neither name is null-checked; String.Equals treats two nulls as equal, but
                    // name has already been checked for null.
                    if (((use_internal == true) && (System.String.Equals(name, list.getInternalName(i)))) ||
                        ((use_nls == true) && (System.String.Equals(name, list.getNLSName(iSession, i)))))
                    {
                        ret_val = i;
                        break;
                    }
                }
            }
            return ret_val;
        }


        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringIF to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <param name="searchMode">The searchMode to look for, a combinaison of PPRNLSStringServices.SEARCH_INTERNAL_NAME
        /// and PPRNLSStringServices.SEARCH_NLS_NAME
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getNLSString(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String name, int searchMode)
        {
            int i = getNLSStringIndex(iSession, list, name, searchMode);
            // Builds a new PPRNLSString copy from the list entry at that index, not the stored
            // element.
            return (i != -1) ? new com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSString(list.getInternalName(i), list.getNLSName(iSession, i)) : null;
        }

        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringIF to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <param name="searchMode">The searchMode to look for, a combinaison of PPRNLSStringServices.SEARCH_INTERNAL_NAME
        /// and PPRNLSStringServices.SEARCH_NLS_NAME
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static System.String getNLSName(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String name, int searchMode)
        {
            int i = getNLSStringIndex(iSession, list, name, searchMode);
            System.String ret_val =
                (i != -1)
                    ? // Found !! return nls name
                    list.getNLSName(iSession, i)
                    : name;

            // Falls back to the name given when the localized name found is null.
            return (ret_val != null) ? ret_val : name;
        }

        /// <summary> get the NLSName of the given element in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringArrayIF to get the Nls name from
        /// </param>
        /// <param name="name">The String to look for
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static System.String getNLSName(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, System.String name)
        {
            return getNLSName(iSession, list, name, PPRNLSStringServices.SEARCH_NLS_NAME | PPRNLSStringServices.SEARCH_INTERNAL_NAME);
        }

        /// <summary> get the LSString at the given index in the model list
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="list">The PPRNLSStringArrayIF to get the Nls name from
        /// </param>
        /// <param name="index">The int to look for
        /// </param>
        /// <returns> The nls name of the element
        /// </returns>
        public static com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getNLSStringAt(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, int index)
        {
            // Only -1 is treated as absent; any other index that is out of range, or a null list,
            // is passed straight to the list.
            return (index != -1) ? new com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSString(list.getInternalName(index), list.getNLSName(iSession, index)) : null;
        }


        /// <summary> dump the internal names (and the nls names if asked) of the model list into the buffer
        /// </summary>
        /// <param name="iSession">The CATJSystem.CATSession
        /// </param>
        /// <param name="sb">The buffer to append to
        /// </param>
        /// <param name="s">The PPRNLSStringArrayIF to dump
        /// </param>
        /// <param name="dumpNls">True to dump the nls names too
        /// </param>
        public static void dumpNLSStrings(com.quavanex.catjsystem.CATSession iSession, java.lang.StringBuffer sb, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF s, bool dumpNls)
        {
            if (sb != null && s != null)
            {
                int s_length = s.getNameCount();
                // An empty list writes a marker so the dump is never blank; the format is
                // "[i,internal]" or "[i,internal,nls]".
                if (s_length == 0)
                    sb.append("[No elements]");
                for (int i = 0; i < s_length; i++)
                {
                    sb.append("[" + i + "," + s.getInternalName(i)); //$NON-NLS-1$ //$NON-NLS-2$
                    if (dumpNls == true)
                        sb.append("," + s.getNLSName(iSession, i)); //$NON-NLS-1$
                    sb.append("]"); //$NON-NLS-1$
                }
            }
        }
    }
}
