/*
 * Exposes a fixed set of Int16 codes, 0 through 8, as read-only instance properties, so callers
 * must create an instance to read them. Each getter returns a literal and keeps no state, so every
 * instance gives the same values.
 */
using System;
using System.Web;



namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
    public class ProfileConstants
    {
        public ProfileConstants()
        {
        }

        /// <summary>
        /// Codes run in order from 0 here to 8 at MemoMethod, with no two properties sharing a
        /// value.
        /// </summary>
        public Int16 BasicMethod
        {
            get
            {
                return 0;
            }
        }

        public Int16 LookupMethod
        {
            get
            {
                return 1;
            }
        }
        public Int16 ObjectMethod
        {
            get
            {
                return 2;
            }
        }


        public Int16 DateMethod
        {
            get
            {
                return 3;
            }
        }
        public Int16 TimeMethod
        {
            get
            {
                return 4;
            }
        }
        public Int16 DateTimeMethod
        {
            get
            {
                return 5;
            }
        }
        public Int16 BooleanMethod
        {
            get
            {
                return 6;
            }
        }

        public Int16 UrlMethod
        {
            get
            {
                return 7;
            }
        }

        /// <summary>
        /// Highest code; a new property would take 9 to stay distinct.
        /// </summary>
        public Int16 MemoMethod
        {
            get
            {
                return 8;
            }
        }
    }
}
