using System;
using System.Drawing.Printing;
using System.Management;
using System.Windows.Forms;

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// This class represents a JalvoVan button with text and a result
    /// </summary>
    public class SmButton
    {
        private string text;
        private DialogResult result;

        public SmButton()
        {
        }
        public SmButton(string buttonText, DialogResult buttonResult)
        {
            this.Text = buttonText;
            this.Result = buttonResult;
        }
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        public DialogResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }//class

    /// <summary>
    /// This class allows to change the default printer on the machine on which the WS is running
    /// </summary>
    public class csSetDefaultPrinter : IDisposable
    {
        private string m_defaultPrinterDeviceID;
        private string m_defaultPrinterName;

        /// <summary>
        /// Constructor
        /// </summary>
        public csSetDefaultPrinter()
        {
        }

        /// <summary>
        /// sets the current default printer to the printer in the parameters and saves the old default printer inside th class
        /// </summary>
        /// <param name="printerName">the wanted default printer</param>
        /// <returns></returns>
        public bool Start(
            string printerName)
        {
            // A fresh PrintDocument starts on the current default printer, so its name is the
            // default in effect before any switch.
            PrintDocument pr = new PrintDocument();
            m_defaultPrinterName = pr.PrinterSettings.PrinterName;
            // When the wanted printer is already the default, no device ID is saved. Dispose then
            // passes null, and SetDefaultPrinter returns without a change because the old name is
            // set.
            if (m_defaultPrinterName != printerName)
            {
                // The old default's device ID is saved before switching so Dispose can restore it.
                m_defaultPrinterDeviceID = QueryPrinters(m_defaultPrinterName);
                string strNewDefaultPrinterDeviceID = QueryPrinters(printerName);
                if (strNewDefaultPrinterDeviceID != null)
                {
                    SetDefaultPrinter(strNewDefaultPrinterDeviceID);
                    return true;
                }
                else
                {
                    // No printer matched the name exactly, so the default is left as it was.
                    return false;
                }
            }//if
            return true;
        }//fun

        /// <summary>
        /// Sets the given deviceID as default printer
        /// </summary>
        /// <param name="strPrinterDeviceID">The deviceID to set default</param>
        private void SetDefaultPrinter(
             string strPrinterDeviceID)
        {
            // Null here means Start never switched printers, so there is nothing to restore.
            if (strPrinterDeviceID == null && m_defaultPrinterName != null)
            {
                return;
            }

            ManagementPath path = new ManagementPath();
            ManagementBaseObject Inparams = null;
            // Fully scoped path to the provider
            path.Server = Globals.MachineName;

            // "path.RelativePath" provides the ManagementPath with a
            // moniker.
            string strParameters = string.Format("Win32_Printer.DeviceID='{0}'", strPrinterDeviceID);
            // The moniker binds to the single Win32_Printer instance with that DeviceID.
            path.RelativePath = strParameters;

            // Failures are only written to the console. The caller gets no signal, and Start still
            // returns true.
            try
            {
                // Bind to the provider's object ("Win32_Printer")
                ManagementObject WMIprovider = new ManagementObject(path);

                // Call the SetDefaultPrinter method
                WMIprovider.InvokeMethod("SetDefaultPrinter", Inparams, null);

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }//fun

        /// <summary>
        /// Gets the device ID of the given printer
        /// </summary>
        /// <param name="strPrinterName"></param>
        /// <returns></returns>
        private string QueryPrinters(
            string strPrinterName)
        {
            //take just the print name and not the server and share path
            string printerName;
            // For a network name such as "\\srv\Laser", only "Laser" goes into the query; the full
            // name is compared below.
            if (strPrinterName.LastIndexOf("\\") != -1)
            {
                printerName = strPrinterName.Substring(strPrinterName.LastIndexOf("\\") + 1);
            }
            else
            {
                printerName = strPrinterName;
            }

            ManagementObjectSearcher printerQuery;
            ManagementObjectCollection printers;

            string strDeviceID = null;
            string strQuery;

            // Backslashes and single quotes are escaped so the name stays inside the WQL string
            // literal.
            string escapedPrinterName = printerName.Replace("\\", "\\\\").Replace("'", "\\'");
            // The leading % matches any name ending in printerName, so local and network printers
            // with that short name are all returned.
            strQuery = "SELECT Name,DeviceID FROM Win32_Printer WHERE Name Like '%" + escapedPrinterName + "'";
            printerQuery = new ManagementObjectSearcher(strQuery);
            printers = printerQuery.Get();

            foreach (ManagementObject printer in printers)
            {
                string strCurrentPrinterName = printer["Name"].ToString();
                // An exact match against the full original name picks the right printer out of the
                // LIKE results. If several match, the last one wins.
                if (strCurrentPrinterName == strPrinterName)
                {
                    strDeviceID = printer["DeviceID"] as string;
                }

            }

            // Null when no printer has exactly this name.
            return strDeviceID;
        }

        /// <summary>
        /// Sets the old default printer to be the default printer
        /// </summary>
        public void Dispose()
        {
            // Restores the default saved by Start.
            SetDefaultPrinter(m_defaultPrinterDeviceID);
        }
    }
}
