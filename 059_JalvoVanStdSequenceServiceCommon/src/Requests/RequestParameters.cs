/*
 * Holds named string parameters of a sequence request and converts them to and from a flat
 * name;value string, which CacheAllocator uses as part of its cache key. Names are unique: adding
 * a name twice or reading an unknown one throws ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;



namespace JalvoVan.Std.Sequence.Service.Common.Requests
{
    /// <summary>
    /// A fixed GUID and a dual class interface expose the class to COM clients under a stable
    /// identity.
    /// </summary>
    [Guid("6CD4078B-E712-4688-BA36-520387670A7F")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [DataContract]
    public class RequestParameters
    {
        #region constants
        private const int cParametersNumber = 2;
        #endregion
        
        #region members
        /// <summary>
        /// Key = parameter name
        /// Value = parameter value
        /// </summary>
        private Dictionary<string, string> m_parameters = new Dictionary<string, string>();
        #endregion

        #region indexer
        /// <summary>
        /// Returns the value of the parameter named "name". Throws an error if no parameter exist with specified name.
        /// </summary>
        public string this[string name]
        {
            // Read-only indexer; parameters are set only through Add or FromString.
            get
            {
                if (m_parameters.ContainsKey(name) == false)
                {
                    throw new ApplicationException("Invalid provider parameter: \"" + name + "\"");
                }
                else
                {
                    return m_parameters[name];
                }
            }
        }
        #endregion

        #region methods

        public void Add(string name, string value)
        {
            if (m_parameters.ContainsKey(name) == false)
            {
                m_parameters.Add(name, value);
            }
            else
            {
                throw new ApplicationException("Duplicate provider parameter sent: \"" + name + "\"");
            }
        }
        
        /// <summary>
        /// Example: parameters a=1 and b=2 give "a;1;b;2", with the trailing separator trimmed, and
        /// no parameters give an empty string. Pairs follow the dictionary's enumeration order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder parametersString = new StringBuilder();
            if (m_parameters != null)
            {
                foreach (KeyValuePair<string, string> parameter in m_parameters)
                {
                    parametersString.Append(parameter.Key + ";" + parameter.Value + ";");
                }
                // delete last ';':
                if (parametersString.Length > 0)
                    parametersString.Length -= 1;

                return parametersString.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Replaces all parameters. "a;1;b;2" splits into four parts and yields a=1 and b=2, while
        /// "a;1;b" has three parts and throws. An empty string splits into one part and throws as
        /// well. Names and values must not contain ';'. A repeated name makes Dictionary.Add throw
        /// after the old parameters are already discarded.
        /// </summary>
        public void FromString(string parametersStr)
        {
            // parsing parameters as a string generated from RequestParameters.ToString()
            // name1;value1;name2;value2...
            string[] splittedParams = parametersStr.Split(';');            
            if (splittedParams.Length % 2 != 0)
            {
                throw new ApplicationException("Invalid parameters string");
            }
            else
            {
                m_parameters = new Dictionary<string, string>();
                for (int i = 0; i < splittedParams.Length; i += 2)
                {
                    m_parameters.Add(splittedParams[i], splittedParams[i + 1]);
                }
            }                
        }
        #endregion
    }
}
