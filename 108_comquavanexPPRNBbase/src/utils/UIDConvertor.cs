using System;
using System.Collections;
using com.quavanex.PPRNBbase.uid;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
    /// <summary> @deprecated use com.quavanex.PPRNBbase.uid.PortalUIDServices
    /// This class purpose is to convert UIDs from NND to PR2 and vice versa
    /// </summary>
    [Obsolete]
    public class UIDConvertor
    {
        /// <summary> convert in a PortalUID from its constituent parts  with the given parameters
        /// </summary>
        /// <param name="adapter">The adapter to reference
        /// </param>
        /// <param name="environment">The environment
        /// </param>
        /// <param name="id">The uid of the object.
        /// </param>
        /// <param name="type">The type of the object.
        /// </param>
        [Obsolete]
        public static com.quavanex.PPRNBbase.uid.PortalUID convertInPortalUID(System.String iAdapter, System.String iEnvironment, System.String iId, System.String iType, System.String iParams)
        {
            // Build ID
            com.quavanex.PPRNBbase.uid.PortalUID my_uid = PortalUID.getPortalUID(iAdapter, iEnvironment, iId, iType);

            // Now handle specific parameters
            if (iParams != null)
            {
                // Parameters use the '&' and '=' format; undecodable pairs without '=' are
                // dropped.
                java.util.Hashtable my_ht = ParametersServices.extractParameters(iParams);
                if (my_ht != null)
                {
                    java.util.Enumeration my_keys = my_ht.keys();
                    System.String my_key = null;
                    while (my_keys.hasMoreElements())
                    {
                        // Keys are always strings here, since extractParameters(string) decodes
                        // each one to a string.
                        my_key = (System.String)my_keys.nextElement();
                        my_uid.addParameter(my_key, ((System.String)my_ht.get(my_key)));
                    }
                }
            }
            return my_uid;
        }



        /// <summary> convert a part of UID to a new UID format
        /// </summary>
        /// <param name="adapter">The adapter to reference
        /// </param>
        /// <param name="source">The source
        /// </param>
        /// <param name="uid">The uid of the object.
        /// </param>
        /// <param name="type">The type of the object.
        /// </param>
        [Obsolete]
        public static System.String convertUID(System.String adapter, System.String source, System.String uid, System.String type)
        {
            // Passes no extra parameters, so the UID holds only its four base parts.
            return convertInPortalUID(adapter, source, uid, type, null).ToString();
        }

        private static System.String encodeType(System.String type)
        {
            // Replaces every '.' with '*'; for example "a.b.c" gives "a*b*c".
            if (type != null && type.IndexOf('.') != - 1)
                return type.Replace('.', '*');

            return type;
        }

        /// <summary> Encode a string (replaces URL special characters
        /// Ex: " " will be encoded to %20
        /// </summary>
        /// <param name="value">The string to encode
        /// </param>
        [Obsolete]
        public static System.String encode(System.String value)
        {
            // Null is passed through as null and is not given to the encoder.
            if (value != null)
                return EncodeDecodeString.encode(value);
            return null;
        }
    }
}
