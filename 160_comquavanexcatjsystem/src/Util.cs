namespace com.quavanex.catjsystem
{
    /// <summary>The framework's Base64: base64(bytes) encodes them, base64(text) decodes it to characters.</summary>
    public sealed class Util
    {
        public static string base64(sbyte[] iData)
        {
            return System.Convert.ToBase64String((byte[])(System.Array)iData);
        }

        public static char[] base64(string iText)
        {
            return System.Text.Encoding.UTF8.GetChars(System.Convert.FromBase64String(iText));
        }
    }
}
