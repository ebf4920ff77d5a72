/*
 * Allocates a product license from the session and turns any failure into InvalidLicenseException.
 */
using System;
using smSession = JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanBomLicense
    {
        public ISmSession smSession;
        private int bomProductCode;

        public JalvoVanBomLicense(smSession smSession, int bomProductCode)
        {
            this.smSession = smSession;
            this.bomProductCode = bomProductCode;
        }

        public void ValidateLicense()
        {
            try
            {
                ISmRawSession rawSession = smSession as ISmRawSession;
                // The product code is passed as its decimal string and the engine's demo mode is
                // forwarded; if the session is not an ISmRawSession the null reference also ends
                // in InvalidLicenseException.
                rawSession.AllocateLicenseEx(bomProductCode.ToString(), smSession.Engine.DemoMode);
            }
            catch (Exception)
            {
                throw new InvalidLicenseException(BomMessage.InvalidLicense);
            }
        }
    }
}
