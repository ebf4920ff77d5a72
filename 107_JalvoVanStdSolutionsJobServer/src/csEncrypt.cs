/*
 * Maps single characters to other character codes by fixed offsets and back, leaving every other
 * character as it is. Encrypt adds 127 to codes strictly between 65 and 90, 121 to codes strictly
 * between 97 and 122 and 196 to codes strictly between 48 and 57. Decrypt subtracts the same
 * offsets over the shifted ranges, so Decrypt(Encrypt(s)) gives s back when s has no other
 * characters inside the shifted ranges.
 */
using System;
using System.Text;

namespace JalvoVan.Std.Solutions.JobServer
{
    public class csEncrypt
    {
        public csEncrypt()
        {
        }

        public string Encrypt(string TextLine)
        {
            int count;
            StringBuilder strbuild = new StringBuilder();
            string aChar = "";
            for (count = 0; count < TextLine.Length; count++)
            {
                aChar = TextLine.Substring(count, 1);
                // The three ranges don't overlap, so at most one offset applies to a character;
                // for example 'B' (66) becomes code 193.
                if (Convert.ToChar(aChar) > 65 && Convert.ToChar(aChar) < 90)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) + 127)).ToString();
                }
                else if (Convert.ToChar(aChar) > 97 && Convert.ToChar(aChar) < 122)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) + 121)).ToString();
                }
                else if (Convert.ToChar(aChar) > 48 && Convert.ToChar(aChar) < 57)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) + 196)).ToString();
                }
                strbuild.Append(aChar);
            }
            return strbuild.ToString();
        }

        public string Decrypt(string TextLine)
        {
            int count;
            StringBuilder strbuild = new StringBuilder();
            string aChar = "";
            for (count = 0; count < TextLine.Length; count++)
            {
                aChar = TextLine.Substring(count, 1);
                // Each range here is the image of one Encrypt range, so 193 falls between 192 and
                // 217 and goes back to 66, 'B'.
                if (Convert.ToChar(aChar) > 192 && Convert.ToChar(aChar) < 217)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) - 127)).ToString();
                }
                else if (Convert.ToChar(aChar) > 218 && Convert.ToChar(aChar) < 243)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) - 121)).ToString();
                }
                else if (Convert.ToChar(aChar) > 244 && Convert.ToChar(aChar) < 253)
                {
                    aChar = (Convert.ToChar(Convert.ToChar(aChar) - 196)).ToString();
                }
                strbuild.Append(aChar);
            }
            return strbuild.ToString();
        }
    }
}
