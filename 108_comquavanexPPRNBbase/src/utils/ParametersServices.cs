using System;
using System.Collections;
using System.Text;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	public class ParametersServices
	{
		/// <summary>
		/// Parses "a=1&amp;b=2" into a table of decoded names and values, and returns null for null
		/// input.
		/// </summary>
		public static java.util.Hashtable extractParameters(System.String at_params) {
			int pos = - 1;
			if (at_params != null) {
				java.util.Hashtable parameters = new java.util.Hashtable();
				
				// StringTokenizer skips empty tokens, so "a=1&&b=2" still gives two pairs.
				java.util.StringTokenizer tp = new java.util.StringTokenizer(at_params, "&");

                while (tp.hasMoreTokens())
                {
					System.String pair = tp.nextToken();
					// Only the first '=' splits the pair, so "a=b=c" gives name "a" and value
					// "b=c"; a token with no '=' is dropped silently.
					pos = pair.IndexOf('=');
					if (pos != - 1) 
						parameters.put(EncodeDecodeString.decode(pair.Substring(0, pos)), EncodeDecodeString.decode(pair.Substring(pos + 1)));
				}
				return parameters;
			}
			return null;
		}

        /// <summary> extractParameters from a string based on the parameters format: X=Y;X=Y;X=Y etc ...
        /// </summary>
        /// <param name="str">
        /// </param>
        /// <param name="parameterSeparator">the symbol separating the parameters, by default it is ';'
        /// </param>
        /// <param name="setSeparator">the symbol separating the name and value of the parameter, by default it is ':'
        /// </param>
        public static java.util.Hashtable extractParameters(System.String str, char parameterSeparator, char setSeparator)
        {
            java.util.Hashtable ht = null;
            if (str != null)
            {
                ht = new java.util.Hashtable();
                // Unlike the '&' overload, this one logs pairs that lack the set separator instead
                // of dropping them silently.
                java.util.StringTokenizer tp = new java.util.StringTokenizer(str, "" + parameterSeparator);
                System.String txt;
                int pos = -1;
                while (tp.hasMoreTokens())
                {
                    txt = tp.nextToken();
                    // A duplicate name keeps the value that comes last, because put overwrites the
                    // earlier one.
                    pos = txt.IndexOf(setSeparator);
                    if (pos != -1)
                        ht.put(EncodeDecodeString.decode(txt.Substring(0, pos)), EncodeDecodeString.decode(txt.Substring(pos + 1)));
                    else
                        Console.Error.WriteLine("Unknown parameter format:" + txt + " in " + str);
                }
            }

            return ht;
        }

        /// <summary> convertToString from a table to a string based on the parameters format: X=Y&X=Y&X=Y etc ...
        /// </summary>
        /// <param name="table">The {@link Hashtable}
        /// </param>
        /// <param name="parameterSeparator">the symbol separating the parameters, by default it is '&'
        /// </param>
        /// <param name="setSeparator">the symbol separating the name and value of the parameter, by default it is '='
        /// </param>
        public static System.String convertToString(java.util.Hashtable table, char parameterSeparator, char setSeparator)
        {
            // Stays null for a null table, so null maps to null and an empty table maps to "".
            StringBuilder sb = null;
            if (table != null)
            {
                sb = new StringBuilder("");
                System.Object key = null;
                System.Object value = null;
                java.util.Enumeration keys = table.keys();
                while (keys.hasMoreElements())
                {
                    key = keys.nextElement();
                    // Entries whose key is not a string are skipped.
                    if (key is System.String)
                    {
                        value = table.get(key);
                        if (value is System.String)
                        {
                            // A separator is written only between entries, never before the first
                            // one.
                            if (sb.Length > 0)
                                sb.Append(parameterSeparator);
                            sb.Append(EncodeDecodeString.encode((System.String)key)).Append(setSeparator).Append(EncodeDecodeString.encode((System.String)value));
                        }
                        else
                        {
                            // A non-string value writes only the encoded key, with no set
                            // separator, so it is read back as a missing entry by
                            // extractParameters.
                            if (sb.Length > 0)
                                sb.Append(parameterSeparator);
                            sb.Append(EncodeDecodeString.encode((System.String)key));
                        }
                    }
                }
            }
            return (sb != null) ? sb.ToString() : null;
        }


        /// <summary>
        /// Uses the URL query format, so the result can be read back by extractParameters(string).
        /// </summary>
        public static System.String convertToString(java.util.Hashtable table)
        {
            return convertToString(table, '&', '=');
        }
    }
}
