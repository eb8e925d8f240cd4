/*
 * Collects one mail message through setter and adder calls, sends it over SMTP, and checks
 * addresses with a regular expression. Callers set the sender, recipients and body, then call
 * Send, which disposes the message, so each instance sends at most once. Dispose releases both the
 * message and the SMTP client, skipping whichever is already gone.
 */
using System;
using System.Net.Mail;



namespace CynoRio
{
    public class NorveLin : IDisposable
    {
        MailMessage mailMessage = new MailMessage();
        SmtpClient Smtp = new SmtpClient();
  
        /// <summary>
        /// Every append puts a newline before the new line, so the body starts with one:
        /// AppendBody("a") then AppendBody("b") gives NewLine + "a" + NewLine + "b".
        /// </summary>
        private string BodyStr = "";

        public void SetSubject(string Subject)
        {
            mailMessage.Subject = Subject;
        }
        public void AddRecipients(string Recipients)
        {
            mailMessage.To.Add(Recipients);
        }

        public void AddCC(string CC)
        {
            mailMessage.CC.Add(CC);
        }

        public void AddBCC(string BCC)
        {
            mailMessage.Bcc.Add(BCC);
        }

        public void AppendBody(string Line)
        {
            BodyStr = BodyStr + Environment.NewLine + Line;
            mailMessage.Body = BodyStr;
        }

        public bool AddAttachment(string Filename)
        {
            try
            {
                // A missing or unreadable file throws here and is reported as false, leaving the
                // attachment list unchanged.
                Attachment at = new Attachment(Filename);
                mailMessage.Attachments.Add(at);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void SetFrom(string Name, string Address)
        {
            // MailAddress takes the address first and the display name second; a malformed address
            // throws and is not caught here.
            mailMessage.From = new MailAddress(Address, Name);
        }

        public void SetSender(string Name, string Address)
        {
            mailMessage.Sender = new MailAddress(Address, Name);
        }

        public void SetHtmlFormatted(Boolean HtmlFormatted)
        {
            mailMessage.IsBodyHtml = HtmlFormatted;
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the exception message. Port is always 25;
        /// with a user name the mail only goes over an encrypted connection (STARTTLS).
        /// Afterwards the message is disposed and nulled, so any later Set, Add or Send call on
        /// this instance throws NullReferenceException.
        /// </summary>
        public string Send(string Server, Boolean UseDefaultCredentials, string Username, string Password)
        {
            string RetValue = "";

            Smtp.Host = Server;
            Smtp.Port = 25;
            Smtp.UseDefaultCredentials = UseDefaultCredentials;
            // When default credentials are used, neither Credentials nor EnableSsl is touched, so
            // EnableSsl keeps the client's current value.
            if (!Smtp.UseDefaultCredentials )
            {
                Smtp.Credentials = new System.Net.NetworkCredential(Username, Password) ;
                // With an empty user name the credentials are still set, but the connection stays
                // unencrypted.
                Smtp.EnableSsl = !String.IsNullOrEmpty(Username);
            }
            try
            {
                // Any failure, including a bad host, is turned into the returned message rather
                // than thrown.
                Smtp.Send(mailMessage);
             }
            catch (Exception ex)
            {
                RetValue = ex.Message;
            }
            // Clean up
            mailMessage.Dispose();
            mailMessage = null;
            return RetValue;
        }

 
        public Boolean CheckValidEmail(string Email)
        {
            System.Text.RegularExpressions.Regex Rgx = new System.Text.RegularExpressions.Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            System.Text.RegularExpressions.Match TempValue = Rgx.Match(Email);
            if (TempValue.Success && TempValue.Value.Equals(Email))
            {
                return true;
            }
            return false;


        }

        public Boolean CheckValidEmailAddresses(string CommaSeparatedEmailAddresses)
        {
            Boolean TempValue = true;
            foreach (string EMailAddress in CommaSeparatedEmailAddresses.Split(','))
            {
                if (!CheckValidEmail(EMailAddress))
                {
                    TempValue = false;
                    break;
                }
            }
            return TempValue;


        }
        #region IDisposable Members

        /// <summary>
        /// Dispose objects
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
    }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Send has already nulled the message, and the null checks make a second Dispose
                // call do nothing.
                if (mailMessage != null)
                {
                    mailMessage.Dispose();
                    mailMessage = null;

                }
                if (Smtp != null)
                {
                    Smtp.Dispose();
                    Smtp = null;
                }
            }

        }
        #endregion

    }
}
