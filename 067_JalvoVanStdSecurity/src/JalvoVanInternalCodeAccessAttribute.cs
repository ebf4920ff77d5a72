/*
 * Builds a link demand that admits only callers signed with the same strong-name public key as
 * this attribute's own assembly; the constructor prepares the permission, and CreatePermission
 * hands it out.
 */
using System;
using System.Reflection;
using System.Security;
using System.Security.Permissions;

namespace JalvoVan.Std.Security {
    [Serializable]
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class JalvoVanInternalCodeAccessAttribute : CodeAccessSecurityAttribute {
        byte[] publicKey;
        StrongNameIdentityPermission permission;
        
        /// <summary>
        /// The base always receives LinkDemand, so the action argument only decides whether
        /// construction throws.
        /// </summary>
        public JalvoVanInternalCodeAccessAttribute(SecurityAction action) : base(SecurityAction.LinkDemand) {
            publicKey = Assembly.GetAssembly(typeof(JalvoVanInternalCodeAccessAttribute)).GetName().GetPublicKey();
            // Null name and version mean any assembly signed with this key matches.
            permission = new StrongNameIdentityPermission(new StrongNamePublicKeyBlob(publicKey), null, null);

            //design decision to only allow this attribute to used as a link demand
            if (action != SecurityAction.LinkDemand) {
                Exception ex = new Exception("Attempt to use security attribute with wrong parameter.");
                throw ex;
            }
        }

        public override IPermission CreatePermission() {
            return permission;
        }
    }
}
