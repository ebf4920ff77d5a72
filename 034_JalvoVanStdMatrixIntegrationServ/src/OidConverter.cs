using System;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    public static class OidConverter
    {
        /// <summary>
        /// Oid format is "classId|objectId"; for example, class 12 and object 345 give "12|345".
        /// </summary>
        private static readonly char separator = '|';
        
        /// <summary>
        /// Creates an Oid by concatenating classId and objectId
        /// </summary>
        public static string ConvertToOid(int objectId, Int16 ClassId)
        {
            return ClassId.ToString() + separator + objectId.ToString();
        }

        /// <summary>
        /// Converts an Oid to classId and ObjecId.
        /// </summary>
        /// <param name="Oid">The id of the object as a concatenation of ClassId and ObjectId</param>
        /// <param name="ClassId">The Class Id</param>
        /// <param name="ObjectId">The Object Id</param>
        public static void ConvertFromOid(string Oid, out Int16 ClassId, out int ObjectId)
        {
            string[] splitIds = Oid.Split(separator);
            // More than one separator or none is rejected; the parts must parse as Int16 and
            // Int32, or Parse throws.
            if (splitIds.Length != 2)
            {
                throw new ApplicationException("Wrong format of Oid");
            }

            ClassId = Int16.Parse(splitIds[0]);
            ObjectId = Int32.Parse(splitIds[1]);
        }
    }
}
