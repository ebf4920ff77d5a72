/*
 * Reads password-policy settings and per-user password data from a session's account-management
 * object. Both overloads reach that object by casting the session to its raw interface and then
 * casting its account-management property. The overload that takes a user name and password
 * answers the hash and lock-status requests for that user. It passes every other request to the
 * shorter overload, which answers the policy values and uses the session's own login for hash and
 * lock status.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public class csUserAccountManagment
    {

        public enum UserAccountManagmentValue
        {
            MaxPasswordAge,
            MinPasswordAge,
            MinPasswordLength,
            AccountLockoutThreshhold,
            HashedPassword,
            UserLockStatus
        }

        public csUserAccountManagment()
        { }

        /// <summary>
        /// UserName and Password matter only for HashedPassword and UserLockStatus; for the four
        /// policy values they are ignored.
        /// </summary>
        public object GetUserAccountMgmValue(UserAccountManagmentValue Parameter, string UserName, string Password, JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession smSession)
        {
            // Either cast throws InvalidCastException if the object does not implement the
            // interface.
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawSession smRawSession = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawSession)smSession;
            JalvoVan.Std.Interop.JalvoVan.SmartInternal.ISmRawUserAccountManagement RawUAMgmt = (JalvoVan.Std.Interop.JalvoVan.SmartInternal.ISmRawUserAccountManagement)smRawSession.UserAccountManagementObject;

            switch (Parameter)
            {
                case UserAccountManagmentValue.HashedPassword:
                    return RawUAMgmt.HashPassword(UserName, Password);
                case UserAccountManagmentValue.UserLockStatus:
                    return RawUAMgmt.GetUserLockStatus(UserName);
                default:
                    // The delegated call casts the session again and answers from the session-wide
                    // policy.
                    return GetUserAccountMgmValue(Parameter, smSession);
            }


        }
        public object GetUserAccountMgmValue(UserAccountManagmentValue Parameter, JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession smSession)
        {
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawSession smRawSession = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawSession)smSession;
            JalvoVan.Std.Interop.JalvoVan.SmartInternal.ISmRawUserAccountManagement RawUAMgmt = (JalvoVan.Std.Interop.JalvoVan.SmartInternal.ISmRawUserAccountManagement)smRawSession.UserAccountManagementObject;

            switch (Parameter)
            {
                case UserAccountManagmentValue.MaxPasswordAge:
                    return RawUAMgmt.MaximumPasswordAge;
                case UserAccountManagmentValue.MinPasswordAge:
                    return RawUAMgmt.MinimumPasswordAge;
                case UserAccountManagmentValue.MinPasswordLength:
                    return RawUAMgmt.MinimumPasswordLength;
                case UserAccountManagmentValue.AccountLockoutThreshhold:
                    return RawUAMgmt.AccountLockoutThreshold;
                case UserAccountManagmentValue.HashedPassword:
                    // The hash is computed from the login and password held in the session's user
                    // meta info, not from values supplied by the caller.
                    return RawUAMgmt.HashPassword(smSession.UserMetaInfo.UserLogin, smSession.UserMetaInfo.UserPassword);
                case UserAccountManagmentValue.UserLockStatus:
                    return RawUAMgmt.GetUserLockStatus(smSession.UserMetaInfo.UserLogin);
                default:
                    // Reached only for a value outside the six enum members, such as
                    // (UserAccountManagmentValue)99, since all six are handled above.
                    return null;
            }


        }



    }
}
