/*
 * Holds admin console error texts. Each text is a property tagged with an NLS ID and backed by one
 * fixed slot of a string array, so callers can fill or read it by name or by index.
 */
using JalvoVan.Std.Common.CAB.JalvoVan.Attributes;
using JalvoVan.Std.Common.CAB.JalvoVan;
using JalvoVan.Std.Common.CAB.JalvoVan.Utilities;
using JalvoVan.Std.Common.CAB.JalvoVan;

namespace JalvoVan.Std.Admin.Common
{
    [NLSNamespace("jalvovan.std.NLS.Errors.AdminConsole", "Errors")]
    public class NLSValues
    {
        /// <summary>
        /// An index outside 0 to 9 makes the array access throw IndexOutOfRangeException.
        /// </summary>
        public void SetByIndex(int index, string value)
        {
            this.items[index] = value;
        }

        public string GetByIndex(int index)
        {
            return this.items[index];
        }

        [NLSID("e223000")]
        public string JalvoVan
        {
            get { return this.GetByIndex(0); }
            set { this.SetByIndex(0, value); }
        }

        [NLSID("e223001")]
        public string AppletsAreRunning
        {
            get { return this.GetByIndex(1); }
            set { this.SetByIndex(1, value); }
        }

        [NLSID("e223002")]
        public string DatabaseAlreadyOpen
        {
            get { return this.GetByIndex(2); }
            set { this.SetByIndex(2, value); }
        }

        [NLSID("e223003")]
        public string MainFormCaption
        {
            get { return this.GetByIndex(3); }
            set { this.SetByIndex(3, value); }
        }

        [NLSID("e223004")]
        public string DatabaseDoesNotExists
        {
            get { return this.GetByIndex(4); }
            set { this.SetByIndex(4, value); }
        }

        /// <summary>
        /// There are ten slots, but the properties use only 0 to 4, and a slot that was never set
        /// reads as null.
        /// </summary>
        private string[] items = new string[10];
    }
}
