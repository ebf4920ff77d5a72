/*
 * Wraps a single string as an Office DocumentProperty: get_Value returns the stored string and
 * set_Value replaces it, while every other member returns null, false, zero or a default, or does
 * nothing.
 */
using Microsoft.Office.Core;

namespace STWord
{
    public class StringAsDocProperty : DocumentProperty
    {
        private string StrVal;

        #region DocumentProperty Members

        public object get_Application()
        {
            return null;
        }

        public int get_Creator()
        {
            return 0;
        }

        public void Delete()
        {
        }

        public string get_LinkSource()
        {
            return null;
        }

        public void set_LinkSource(string value)
        {
        }

        public bool get_LinkToContent()
        {
            return false;
        }

        public void set_LinkToContent(bool value)
        {
        }

        public string get_Name()
        {
            return null;
        }

        public void set_Name(string value)
        {
        }

        public object get_Parent()
        {
            return null;
        }

        public MsoDocProperties get_Type()
        {
            // Returns the enum's default zero value, whatever the stored string holds.
            return new MsoDocProperties();
        }

        public void set_Type(MsoDocProperties value)
        {
        }

        public object get_Value()
        {
            return StrVal;
        }

        public void set_Value(object value)
        {
            // Any object is stored as its ToString text, so get_Value later returns a string
            // rather than the original object; a null argument throws NullReferenceException.
            this.StrVal = value.ToString();
        }

        #endregion

        /// <summary>
        /// The value is stored as given; a null here makes get_Value return null.
        /// </summary>
        public StringAsDocProperty(string val)
        {
            StrVal = val;
        }

    }
}
