/*
 * Builds a 32-character lowercase hex identifier by hashing the local host, the current time and
 * random values with MD5. Returns null when MD5 is unavailable or the host cannot be resolved.
 */
using System;
using System.Text;

namespace com.quavanex.PPRNBbase.guid
{
    /// <summary>
    /// Class that generates a GUID.
    /// </summary>
    public class GUIDGenerator
    {

        /// <summary>
        /// Trace used to report failures.
        /// </summary>
        private static catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("PPRNBbase");

        /// <summary>
        /// Method to generate a GUID using the algorithm MD5.
        /// </summary>
        /// <returns>the GUID as a String.</returns>
        public static string generate()
        {
            try
            {
                java.security.MessageDigest md = java.security.MessageDigest.getInstance("MD5");

                java.util.Random randomSequence = new java.security.SecureRandom();

                // Mixing host, millisecond clock and a random long means two calls seldom hash the
                // same input.
                string guidTxt = java.net.InetAddress.getLocalHost().ToString() + java.lang.System.currentTimeMillis().ToString()
                                 + java.lang.Long.toString(randomSequence.nextLong()) + randomSequence.ToString();
                md.update((sbyte[])(object)Encoding.Default.GetBytes(guidTxt));
                sbyte[] hash = md.digest();
                java.lang.StringBuffer toString = new java.lang.StringBuffer();
                for (int i = 0; i < hash.Length; i++)
                {

                    // Masks the signed byte to 0..255; for example, -1 becomes 255, printed as ff.
                    int b = hash[i] & 0xFF;
                    // toHexString drops leading zeros, so 10 (a) is padded to 0a to keep two
                    // digits per byte.
                    if (b < 0x10) toString.append('0');

                    toString.append(java.lang.Integer.toHexString(b));
                }

                return toString.ToString();
            }
            catch (java.security.NoSuchAlgorithmException e)
            {
                _trace.printStackTrace(e);
            }
            catch (java.net.UnknownHostException e)
            {
                _trace.printStackTrace(e);
            }

            // Both caught failures are traced and end here, so callers must handle a null result.
            return null;
        }

        public GUIDGenerator()
        {
        }
    }
}
