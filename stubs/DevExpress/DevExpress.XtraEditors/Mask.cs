// Replacement for the commercial DevExpress.XtraEditors.Mask types: mask settings of a text editor and
// the manager that checks typed text against them (simple masks use System.ComponentModel's
// MaskedTextProvider, regular expressions System.Text.RegularExpressions).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// This stub's MaskType lacks kinds that DevExpress defines, such as DateTimeAdvancingCaret and
    /// Regular.
    /// </summary>
    public enum MaskType { None, DateTime, Numeric, RegEx, Simple }

    public class MaskProperties
    {
        int updateCount;
        MaskType maskType;
        string editMask = string.Empty;
        char placeHolder = '_';
        CultureInfo culture;
        public event EventHandler Changed;

        public MaskType MaskType { get { return maskType; } set { maskType = value; OnChanged(); } }
        public string EditMask { get { return editMask; } set { editMask = value ?? string.Empty; OnChanged(); } }
        public char PlaceHolder { get { return placeHolder; } set { placeHolder = value; OnChanged(); } }
        public CultureInfo Culture { get { return culture ?? CultureInfo.CurrentCulture; } set { culture = value; OnChanged(); } }
        public bool UseMaskAsDisplayFormat { get; set; }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (--updateCount == 0) OnChanged(); }
        public virtual void Assign(MaskProperties source)
        {
            BeginUpdate();
            maskType = source.maskType; editMask = source.editMask; placeHolder = source.placeHolder; culture = source.culture;
            EndUpdate();
        }
        protected void OnChanged() { if (updateCount == 0) Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class TimeEditMaskProperties : MaskProperties
    {
        public TimeEditMaskProperties() { MaskType = MaskType.DateTime; EditMask = "T"; }
    }

    /// <summary>Checks an editor's text against its mask.</summary>
    public class MaskManager
    {
        public MaskManager(MaskProperties properties) { Properties = properties; }
        public MaskProperties Properties { get; private set; }

        /// <summary>True when the text is complete and valid for the mask (empty text always is).</summary>
        public virtual bool IsValid(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            string mask = Properties.EditMask;
            switch (Properties.MaskType)
            {
                case MaskType.RegEx:
                    return Regex.IsMatch(text, "^(?:" + mask + ")$");
                case MaskType.Simple:
                    var provider = new MaskedTextProvider(mask, Properties.Culture);
                    int pos; MaskedTextResultHint hint;
                    return provider.Set(text, out pos, out hint) && provider.MaskCompleted;
                case MaskType.DateTime:
                    DateTime d;
                    return DateTime.TryParseExact(text, mask.Length == 1 ? Properties.Culture.DateTimeFormat.GetAllDateTimePatterns(mask[0]) : new[] { mask },
                        Properties.Culture, DateTimeStyles.AllowWhiteSpaces, out d);
                case MaskType.Numeric:
                    decimal n;
                    // The EditMask is ignored for numeric masks here, so any number the culture
                    // parses is accepted, whereas a DevExpress numeric mask such as n0 also limits
                    // the digits allowed.
                    return decimal.TryParse(text, NumberStyles.Number, Properties.Culture, out n);
                default:
                    return true;
            }
        }
    }
}
