/*
 * Sends e-mail for job records and for administrator notices through an SMTP server whose name is
 * read from the session configuration on each send. ExecuteJob reads the recipient, sender,
 * subject and body from the job's data, checks the addresses, picks the Sender, fills an empty
 * subject or body with NLS text, logs the message and passes it to SendMail. SendMail turns any
 * send exception into a false result carrying the exception message. IsAvailable and
 * SendMailToAdmin reuse SendMail with a placeholder or a composed message.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using System.Net.Mail;

namespace JalvoVan.Std.Solutions.JobServer
{
    public class csMail
    {
        public csMail()
        {
        }

        /// <summary>
        /// Returns true only after a successful send; on each false return errorInfo holds either
        /// an NLS message or the SMTP exception text.
        /// </summary>
        public bool ExecuteJob(ISmObject jobToDo, out string errorInfo, ISmRecordList parameters)
        {
            MailMessage message = new MailMessage();
            csUtil util = new csUtil();
            Object[] args = new Object[10];

            // Only null is rejected here; an empty or malformed value goes on to the MailAddress
            // constructor, which throws instead of returning false.
            if (jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_TO) != null)
            {
                message.To.Add(new MailAddress(jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_TO)));
            }
            else
            {
                // The NLS text is formatted with an empty string as {0}.
                args.SetValue("", 0);
                errorInfo = util.CreateNLSMessage("25104", "{0} is not a valid email address.", args);
                util = null;
                args = null;
                return false;
            }

            if (jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_FROM) != null)
            {
                message.From = new MailAddress(jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_FROM));
            }
            else
            {
                args.SetValue("", 0);
                errorInfo = util.CreateNLSMessage("25104", "{0} is not a valid email address.", args);
                util = null;
                args = null;
                return false;
            }

            // MailAddress.ToString includes any display name, so the lower-cased text matches the
            // marker in either the display name or the address.
            if (message.From.ToString().ToLower().IndexOf("jalvovan internal") != -1)
            {
                //Get e-mail address from JalvoVan Internal
                csAdminFunctions admin = new csAdminFunctions();
                // For this sender the address comes from the first value of the admin setting, not
                // from the job data.
                message.Sender = new MailAddress(admin.GetValueAdminSettingByIndex("FDA Settings", "E-mail from Internal User", 0));
                if (message.Sender.Address.ToString() == "")
                {
                    args.SetValue(message.Sender.ToString(), 0);
                    errorInfo = util.CreateNLSMessage("25105", "{0} does not have a valid email address. Contact your System Administrator for assistance.", args);
                    util = null;
                    args = null;
                    return false;
                }
            }
            else
            {
                // For any other sender, Sender is the same address as From.
                message.Sender = new MailAddress(jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_FROM));
            }

            message.Subject = jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_SUBJECT);
            // An empty subject, and below an empty body, is replaced by NLS text 55 from the given
            // resource.
            message.Subject = message.Subject.ToString() == "" ? util.CreateNLSMessage("55", "Could not find NLS:Mail message from Job Server", null, "jalvovan.std.NLS.Errors.FDA") : message.Subject;
            message.Body = jobToDo.Data.get_ValueAsString(Globals.VBS_EMAIL_MESSAGE);
            message.Body = message.Body.ToString() == "" ? util.CreateNLSMessage("55", "Could not find NLS:Mail message from Job Server", null, "jalvovan.std.NLS.Errors.FDA") : message.Body;

            args.SetValue(message.Sender.ToString(), 0);
            // Slot 1 holds the To collection itself, so the log shows its string form.
            args.SetValue(message.To, 1);

            Globals.WriteToLog(util.CreateNLSMessage("7", "Could not find NLS:Email From: {0} To: {1}", args, "jalvovan.std.NLS.Errors.FDA"));
            args.SetValue(message.Subject, 0);
            Globals.WriteToLog(util.CreateNLSMessage("8", "Could not find NLS:Subject: {0}.", args, "jalvovan.std.NLS.Errors.FDA"));
            args.SetValue(message.Body, 0);
            Globals.WriteToLog(util.CreateNLSMessage("9", "Could not find NLS:Message: {0}.", args, "jalvovan.std.NLS.Errors.FDA"));
            // SendMail's errorInfo is passed straight to the caller.
            if (!SendMail(message, out errorInfo))
            {
                return false;
            }

            message = null;
            util = null;
            args = null;
            return true;
        }//function

        private bool SendMail(MailMessage mail, out string errorInfo)
        {
            string SMTPServer = Globals.SmGlobalSession.Config.ReadExistingValueAsString("$Admin\\Messages\\SMTPServer");
            // A new client is built per send, so a changed SMTPServer setting applies to the next
            // message.
            SmtpClient smtp = new SmtpClient(SMTPServer);
            try
            {
                smtp.Send(mail);
            }
            catch (Exception e)
            {
                errorInfo = e.Message;
                return false;
            }
            errorInfo = "";
            return true;
        }//function

        public bool IsAvailable(out string errorInfo)
        {
            // A placeholder message is sent; true means the server accepted it.
            MailMessage msg = new MailMessage("1@1.com", "1@1.com");
            if (!SendMail(msg, out errorInfo))
            {
                return false;
            }
            errorInfo = "";
            return true;
        }//function

        public void SendMailToAdmin(string MailText, string MailSubject, string AdminAddress)
        {
            csUtil util = new csUtil();
            Object[] args = new Object[10];
            MailMessage Mail = new MailMessage();
            if (Mail == null)
            {
                args.SetValue(AdminAddress, 0);
                Globals.WriteToLog(util.CreateNLSMessage("10", "Unable to send a message to: {0}", args, "jalvovan.std.NLS.Errors.FDA"));
                args.SetValue(Mail.Body, 0);
                Globals.WriteToLog(util.CreateNLSMessage("9", "Message: {0}", args, "jalvovan.std.NLS.Errors.FDA"));
                util = null;
                args = null;
                return;
            }

            Mail.To.Add(new MailAddress(AdminAddress));
            Mail.Subject = MailSubject;
            Mail.Body = MailText;
            // AdminAddress must contain '@': the part from '@' onward is appended to the machine
            // name, and without it IndexOf gives -1 and Substring throws.
            Mail.Sender = new MailAddress(Globals.MachineName + AdminAddress.Substring(AdminAddress.IndexOf("@")));
            Mail.From = new MailAddress(Globals.MachineName + AdminAddress.Substring(AdminAddress.IndexOf("@")));

            string errorInfo;
            if (!SendMail(Mail, out errorInfo))
            {
                // A failed send is only logged; the caller gets no result.
                Globals.WriteToLog(errorInfo);
            }

            args = null;
            util = null;
        }//fun
    }//class
}//namspace
