using Microsoft.Office.Core;

namespace STWord
{
    /// <summary>
    /// Only the value is kept; every other member returns a default or ignores what it is given.
    /// </summary>
    public class StringAsDocProperty : DocumentProperty
    {
        private string StrVal;

        #region DocumentProperty Members

        public object get_Application()
        {
            object o = null;
            return o;
        }

        public int get_Creator()
        {
            int i = 0;
            return i;
        }

        public void Delete()
        {
        }

        public string get_LinkSource()
        {
            string s = null;
            return s;
        }

        public void set_LinkSource(string value)
        {
        }

        public bool get_LinkToContent()
        {
            bool b = false;
            return b;
        }

        public void set_LinkToContent(bool value)
        {
        }

        public string get_Name()
        {
            string s = null;
            return s;
        }

        public void set_Name(string value)
        {
        }

        public object get_Parent()
        {
            object o = null;
            return o;
        }

        public MsoDocProperties get_Type()
        {
            // This is the enum's zero value, not a type that describes the stored string.
            MsoDocProperties d = new MsoDocProperties();
            return d;
        }

        public void set_Type(MsoDocProperties value)
        {
        }

        public object get_Value()
        {
            object o = StrVal;
            return o;
        }

        public void set_Value(object value)
        {
            // A null value throws here, and any non-string value is stored as its ToString text,
            // so get_Value returns a string rather than the object passed in.
            this.StrVal = value.ToString();
        }

        #endregion

        /// <summary>
        /// A null val is accepted, and get_Value then returns null.
        /// </summary>
        public StringAsDocProperty(string val)
        {
            StrVal = val;
        }

    }
}
