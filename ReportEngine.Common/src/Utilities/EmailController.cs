/*
 * Sends one email at a time through either of two mail components and forwards their status to
 * subscribers. SecureSend builds a CDO configuration with SSL and basic authentication, then a CDO
 * message from an EmailMessage, and sends it. Send fills a vbSendMail clsSendMail object, reused
 * across calls until CloseSendMail drops it, and relays its events as UpdateEmailStatus text and
 * EmailProcessComplete results. Separately, three trigger files in the current directory set keep,
 * don't-send and don't-zip flags for callers, and DeleteTriggerFiles removes them.
 */
using System;
using CDO;
using vbSendMail;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Logging;
using System.Reflection;

namespace ReportEngine.Common.Utilities
{
    public class EmailController
    {
        private const String KEEP_PAYSLIPS_TRIGGER = "KeepPayslipFiles.tmp";
        private const String KEEP_PAYSLIPS_LOCATION = "PayslipTemp";
        private const String DONT_SEND_TRIGGER = "DontSendPayslips.tmp";
        private const String DONT_ZIP_TRIGGER = "DontZipPayslips.tmp";

        /// <summary>
        /// Backing delegate for UpdateEmailStatus; UpdateProgressMessage calls it with each status
        /// line.
        /// </summary>
        private Delegates.EmailUpdateHandler theproUpdateEmailStatus;
        public event Delegates.EmailUpdateHandler UpdateEmailStatus
        {
            add { theproUpdateEmailStatus += value; }
            remove { theproUpdateEmailStatus -= value; }
        }

        /// <summary>
        /// Backing delegate for EmailProcessComplete, raised from the vbSendMail success and
        /// failure handlers.
        /// </summary>
        private Delegates.EmailResultHandler theproEmailProcessComplete;
        public event Delegates.EmailResultHandler EmailProcessComplete
        {
            add { theproEmailProcessComplete += value; }
            remove { theproEmailProcessComplete -= value; }
        }

        /// <summary>
        /// Checks the current directory for the trigger settings files wich can alter the behaviour of the email process.
        /// </summary>
        public void GetSendSettingsFromTriggerFiles(ref bool keepFiles, ref bool dontSend, ref bool dontZip)
        {
            // Relative names resolve against the process's current directory, not the executable's
            // folder.
            keepFiles = File.Exists(KEEP_PAYSLIPS_TRIGGER);

            // The PayslipTemp folder is created if missing, whatever the flags are, and a
            // half-second pause follows.
            if (!Directory.Exists(KEEP_PAYSLIPS_LOCATION))
            {
                Directory.CreateDirectory(KEEP_PAYSLIPS_LOCATION);
                Thread.Sleep(500);
            }

            dontSend = File.Exists(DONT_SEND_TRIGGER);

            dontZip = File.Exists(DONT_ZIP_TRIGGER);
        }

        public void DeleteTriggerFiles()
        {
            // Once the files are deleted, the next GetSendSettingsFromTriggerFiles call reads all
            // three flags as false unless they are recreated.
            if (File.Exists(KEEP_PAYSLIPS_TRIGGER))
            {
                File.Delete(KEEP_PAYSLIPS_TRIGGER);
            }

            if (File.Exists(DONT_SEND_TRIGGER))
            {
                File.Delete(DONT_SEND_TRIGGER);
            }

            if (File.Exists(DONT_ZIP_TRIGGER))
            {
                File.Delete(DONT_ZIP_TRIGGER);
            }
        }

        /// <summary>
        /// Set during SecureSend and cleared in its finally block, so they hold nothing between
        /// calls.
        /// </summary>
        private CDO.Configuration CDOConfig;
        private CDO.Message EmailMessage;
        /// <summary>
        /// Created on the first Send with its handlers attached only then; CloseSendMail clears it
        /// so the next Send builds a new one.
        /// </summary>
        private clsSendMail SendMail;
        private Boolean SendMailInitialised = false;


        public void SecureSend(String userName, String password, String smtpServer, String port, EmailMessage emailToSend)
        {
            try
            {
                UpdateProgressMessage("Preparing Connection");

                // The configuration must be set before the message is built, because
                // CreateEmailMessage attaches the CDOConfig field to the message.
                SetCDOConfig(userName, password, smtpServer, port);

                UpdateProgressMessage("Preparing Message Details");

                CDO.Message cdoMessage = CreateEmailMessage(emailToSend);

                UpdateProgressMessage("Sending Message. . . . . ");
                // Any failure is logged, then the finally block clears the CDO fields before the
                // exception reaches the caller.
                cdoMessage.Send();

                UpdateProgressMessage("Succesful");
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                CDOConfig = null;
                EmailMessage = null;
            }
        }

        /// <summary>
        /// Sends through vbSendMail, which reports back through the Status, Progress, SendSuccesful
        /// and SendFailed events. Exceptions are logged and rethrown.
        /// </summary>
        public void Send(String userName, String password, String smtpServer, String port, EmailMessage emailToSend)
        {
            try
            {
                if (SendMail == null)
                {
                    SendMail = new clsSendMail();
                    SendMail.Status += SendMail_Status;
                    SendMail.Progress += SendMail_Progress;
                    SendMail.SendSuccesful += SendMail_SendSuccesful;
                    SendMail.SendFailed += SendMail_SendFailed;
                    SendMailInitialised = true;
                }

                SendMail.SMTPHost = smtpServer;
                // A port that is not a whole number makes Convert.ToInt32 throw, and that is
                // logged and rethrown.
                SendMail.SMTPPort = Convert.ToInt32(port);
                SendMail.UseAuthentication = emailToSend.UseAuthentication;
                SendMail.Username = userName;
                SendMail.Password = password;
                SendMail.From = emailToSend.FromEmail;
                SendMail.FromDisplayName = emailToSend.FromName;
                SendMail.Recipient = emailToSend.RecipientEmail;
                SendMail.RecipientDisplayName = emailToSend.RecipientName;
                SendMail.CcRecipient = emailToSend.CCEmail;
                SendMail.BccRecipient = emailToSend.BCCEmail;
                SendMail.Subject = emailToSend.Subject;
                SendMail.Message = emailToSend.Body;
                SendMail.Attachment = emailToSend.AttachmentPath;
                // Priority is mapped by name, not by numeric value: EmailMessage.Priority lists
                // Normal, High, Low, while MailPriority orders them Normal, Low, High.
                SendMail.Priority = (System.Net.Mail.MailPriority)Enum.Parse(typeof(System.Net.Mail.MailPriority), emailToSend.SendPriority.ToString());
                SendMail.Receipt = emailToSend.NeedsReceipt;

                // The outcome is reported through the SendSuccesful or SendFailed handlers, which
                // raise EmailProcessComplete.
                SendMail.Send();
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        private CDO.Message CreateEmailMessage(EmailMessage emailToSend)
        {
            EmailMessage = new CDO.Message() as CDO.Message;

            EmailMessage.Configuration = CDOConfig;

            EmailMessage.To = emailToSend.RecipientEmail;
            EmailMessage.CC = emailToSend.CCEmail;
            EmailMessage.BCC = emailToSend.BCCEmail;
            EmailMessage.From = emailToSend.FromEmail;
            EmailMessage.Subject = emailToSend.Subject;
            EmailMessage.TextBody = emailToSend.Body;

            ((CDO.IMessage)EmailMessage).AddAttachment(emailToSend.AttachmentPath.Trim());

            return EmailMessage;
        }

        private void SetCDOConfig(String userName, String password, String smtpServer, String port)
        {
            try
            {
                CDOConfig = new CDO.Configuration() as CDO.Configuration;
                // Defaults are loaded first and then overridden field by field, with SSL, basic
                // authentication and sending through the given port always set; Fields.Update
                // commits the values.
                CDOConfig.Load(CDO.CdoConfigSource.cdoDefaults, null);
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/smtpusessl"].Value = true;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"].Value = (int)CDO.CdoSMTPAuthenticate.cdoBasic;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"].Value = userName;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"].Value = password;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserver"].Value = smtpServer;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/sendusing"].Value = (int)CDO.CdoSendUsing.cdoSendUsingPort;
                CDOConfig.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"].Value = port;
                CDOConfig.Fields.Update();
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Drops the reference, forces a collection and waits for finalizers so the old component
        /// is finalized now, then DoEvents pumps pending window messages.
        /// </summary>
        public void CloseSendMail()
        {
            SendMail = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Application.DoEvents();
        }

        private void SendMail_Status(ref string Status)
        {
            try
            {
                UpdateProgressMessage(Status);
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        private void SendMail_SendSuccesful()
        {
            try
            {
                if (theproEmailProcessComplete != null)
                {
                    // Each success result carries a new, empty EmployeeEmailDetails and an empty
                    // message.
                    theproEmailProcessComplete(new EmployeeEmailDetails(), true, "");
                }
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        private void SendMail_SendFailed(ref string Explanation)
        {
            try
            {
                if (theproEmailProcessComplete != null)
                {
                    // The failure text from vbSendMail becomes the result message; the forced
                    // collection and message pump after it run only when there is a subscriber.
                    theproEmailProcessComplete(new EmployeeEmailDetails(), false, Explanation);
                    GC.Collect();
                    Application.DoEvents();
                    GC.WaitForPendingFinalizers();
                }
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        private void SendMail_Progress(ref int PercentComplete)
        {
            try
            {
                // For example, 45 gives "Sending :45% complete".
                UpdateProgressMessage("Sending :" + PercentComplete + "% complete");
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        private void UpdateProgressMessage(String message)
        {
            // Status updates are dropped when nothing has subscribed.
            if (theproUpdateEmailStatus != null)
            {
                theproUpdateEmailStatus(message);
            }
        }
    }
}
