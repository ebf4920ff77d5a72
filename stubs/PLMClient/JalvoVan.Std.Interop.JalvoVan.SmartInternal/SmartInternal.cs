// Stand-in for the PLM client (SmartInternal COM server): user account management settings and
// password hashing, with the values the host sets.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace JalvoVan.Std.Interop.JalvoVan.SmartInternal
{
    public enum ErrorCategoryEnum { ecInformation = 0, ecWarning = 1, ecError = 2 }

    public interface ISmRawUserAccountManagement
    {
        int MaximumPasswordAge { get; }
        int MinimumPasswordAge { get; }
        int MinimumPasswordLength { get; }
        int AccountLockoutThreshold { get; }
        string HashPassword(string userName, string password);
        int GetUserLockStatus(string userName);
    }

    [ComImport, Guid("E4B6D5A1-3FBB-11D2-BD22-00104B27975F"), CoClass(typeof(SmUserAccountManagementClass))]
    public interface SmUserAccountManagement : ISmRawUserAccountManagement { }

    public class SmUserAccountManagementClass : SmUserAccountManagement
    {
        public int MaximumPasswordAge { get; set; }
        public int MinimumPasswordAge { get; set; }
        public int MinimumPasswordLength { get; set; }
        public int AccountLockoutThreshold { get; set; }
        /// <summary>Lock status by user name (0 = not locked).</summary>
        public readonly Dictionary<string, int> LockStatus = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>SHA-256 of the user name (lower case) and password, as hex.</summary>
        public string HashPassword(string userName, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((userName ?? string.Empty).ToLowerInvariant() + ":" + password));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
        public int GetUserLockStatus(string userName) { int s; return LockStatus.TryGetValue(userName ?? string.Empty, out s) ? s : 0; }
    }
}
