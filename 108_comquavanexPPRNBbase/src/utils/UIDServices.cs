using System;
using com.quavanex.PPRNBbase.uid;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
    /// <summary> @deprecated please use com.quavanex.PPRNBbase.uid.PortalUIDServices
    /// This class purpose is to encode and decode UIDs
    /// UIDs are constituted by Adapter, Environment, ID, Version,
    /// Session, UID
    /// </summary>
    [Obsolete]
    public class UIDServices
    {

        /// <summary> return the type of a given uid
        /// </summary>
        /// <param name="uid">The UID to check
        /// </param>
        /// <returns> the type
        /// </returns>
        [Obsolete]
        public static System.String getType(System.String uid)
        {
            // Only forwards to PortalUIDServices.
            return com.quavanex.PPRNBbase.uid.PortalUIDServices.getType(uid);
        }

        /// <summary> Checks whether the string is in a valid Dail format
        /// </summary>
        /// <param name="uid">The UID to check
        /// </param>
        [Obsolete]
        public static bool isUniversalIDFormat(System.String uid)
        {
            return PortalUID.isUIDFormat(uid);
        }

        /// <summary> Returns an NND Universal ID from the string
        /// </summary>
        /// <param name="uid">The UID to check
        /// </param>
        [Obsolete]
        public static com.quavanex.PPRNBbase.uid.PortalUID getUID(System.String uid)
        {
            return com.quavanex.PPRNBbase.uid.PortalUIDServices.convertToUID(uid);
        }

        /// <summary> return the type of a given uid table
        /// </summary>
        /// <param name="uid">The UID table to check
        /// </param>
        /// <returns> the type table
        /// </returns>
        public static System.String[] getTypes(System.String[] uid)
        {
            // Returns null for a null array; otherwise a same-length array with the type for each
            // UID in order.
            if (uid != null)
            {
                int uids_length = uid.Length;
                System.String[] types = new System.String[uids_length < 0 ? 0 : uids_length];
                for (int i = 0; i < uids_length; i++)
                {
                    types[i] = getType(uid[i]);
                }
                return types;
            }
            return null;
        }
    }
}
