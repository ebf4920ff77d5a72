using System.Text;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom
{
    /// <summary>
    /// Converts a VB Mask to a string format constant.
    /// </summary>
    public class MaskConvertor
    {
        public string ConvertMask(string mask)
        {
            // Characters in this set have meaning in the mask. All of them are escaped or dropped,
            // except A and 0 outside quotes.
            const string illegalMaskChars = "AaLlCc09><:$\"";
            const string legalMaskChars = "A0";
            StringBuilder maskBuilder = new StringBuilder(mask.Length);
            int openQuotesCount = 0;

            foreach (char maskChar in mask)
            {
                // Characters outside the special set, such as '-' or '/', are copied unchanged.
                if (illegalMaskChars.IndexOf(maskChar) < 0)
                    maskBuilder.Append(maskChar);
                else
                {
                    switch (maskChar)
                    {
                        case '\"':
                            openQuotesCount++;
                            continue;
                        default:
                            // Example: the mask 00"0" becomes 00\0. The first two zeros are
                            // unquoted and kept; the first quote makes the count odd, so the third
                            // zero is escaped; the quotes themselves are dropped.
                            if (openQuotesCount % 2 == 0 && legalMaskChars.IndexOf(maskChar) >= 0)
                                maskBuilder.Append(maskChar);
                            else
                                maskBuilder.AppendFormat(@"\{0}", maskChar);
                            break;
                    }
                }
            }

            //If quote marks are not balanced for now there is no convertion.
            if (openQuotesCount % 2 != 0)
                throw new InvalidPatternException(BomMessage.InvalidPattern);

            // An empty mask yields an empty string.
            return maskBuilder.ToString();
        }
    }
}
