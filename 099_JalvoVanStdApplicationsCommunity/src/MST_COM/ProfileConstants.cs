using System;
using System.Web;



namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
    /// <summary>
    /// Instance holder for the parameter method type codes, numbered 0 to 8 with no gaps. Each
    /// getter builds its value fresh, so every instance returns the same codes and nothing can
    /// change them.
    /// </summary>
    public class ProfileConstants
    {
        public ProfileConstants()
        {
        }

        /// <summary>
        /// Code 0. Because zero is also the default of an unset Int16, a parameter whose type was
        /// never assigned reads as basic.
        /// </summary>
        public Int16 BasicMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 0;
                return PrmMethodTypeVal;
            }
        }

        /// <summary>
        /// Code 1. The codes are likely stored or compared as plain numbers, so renumbering any of
        /// them changes the meaning of existing values.
        /// </summary>
        public Int16 LookupMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 1;
                return PrmMethodTypeVal;
            }
        }
        public Int16 ObjectMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 2;
                return PrmMethodTypeVal;
            }
        }


        public Int16 DateMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 3;
                return PrmMethodTypeVal;
            }
        }
        public Int16 TimeMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 4;
                return PrmMethodTypeVal;
            }
        }
        public Int16 DateTimeMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 5;
                return PrmMethodTypeVal;
            }
        }
        public Int16 BooleanMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 6;
                return PrmMethodTypeVal;
            }
        }

        public Int16 UrlMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 7;
                return PrmMethodTypeVal;
            }
        }

        /// <summary>
        /// Code 8, the highest in use. A new kind should take 9.
        /// </summary>
        public Int16 MemoMethod
        {
            get
            {
                Int16 PrmMethodTypeVal = 8;
                return PrmMethodTypeVal;
            }
        }
    }
}
