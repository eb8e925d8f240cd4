using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace CynoRio
{
    /// <summary>
    /// Interface CynoRio.IACASmptExtended
    /// </summary>
    public interface IACASmptExtended
    {
        /// <summary>
        /// Initializes the mail message.
        /// </summary>
        void InitializeMailMessage();

        /// <summary>
        /// Gets or sets the subject of the email message.
        /// </summary>
        /// <value>The subject.</value>
        string Subject { get; set; }

        /// <summary>
        /// Gets or sets the subject encoding type.
        /// </summary>
        /// <value>The subject encoding.</value>
        MailEncodingType SubjectEncoding { get; set; }

        /// <summary>
        /// Resets the recipient.
        /// </summary>
        /// <param name="rcpType">Type of the RCP.</param>
        void ResetRecipient(RecipientType rcpType);

        /// <summary>
        /// Adds the recipient.
        /// </summary>
        /// <param name="tp">The tp.</param>
        /// <param name="recepient">The recepient.</param>
        void AddRecipient(RecipientType tp, string recepient);

        /// <summary>
        /// Sets the sender using the default encoding type MailEncodingType.DEFAULT.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        void SetSender(string FromEmail, string DisplayName);

        /// <summary>
        /// Sets the sender using non default encoding as specified.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        /// <param name="tp">The tp encopding type.</param>
        void SetSenderExtended(string FromEmail, string DisplayName, MailEncodingType tp);

        /// <summary>
        /// Resets the reply to.
        /// </summary>
        void ResetReplyTo();

        /// <summary>
        /// Adds the reply to. Using default encoding of MailEncodingType.DEFAULT
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        void AddReplyTo(string FromEmail, string DisplayName);

        /// <summary>
        /// Adds the reply to using the the prefered encoding type.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        /// <param name="tp">The prefered encoding type.</param>
        void AddReplyToExtended(string FromEmail, string DisplayName, MailEncodingType tp);

        /// <summary>
        /// Initializes the body.
        /// </summary>
        void InitBody();

        /// <summary>
        /// Gets or sets a value indicating whether the body is HTML formatted.
        /// </summary>
        /// <value><c>true</c> if body is HTML formatted; otherwise, <c>false</c>.</value>
        bool BodyIsHtml { get; set; }

        /// <summary>
        /// Adds a part or segment to the body of the email.
        /// </summary>
        /// <param name="bodyPart">The body part.</param>
        void AddBodyPart(string bodyPart);

        /// <summary>
        /// Adds a new line to the body of the email.
        /// </summary>
        void AddBodyPartNewline();

        /// <summary>
        /// Finishes the body text of the email.
        /// </summary>
        void FinishBody();

        /// <summary>
        /// Gets or sets the priority of the email message.
        /// </summary>
        /// <value>The priority.</value>
        Priority Priority { get; set; }

        /// <summary>
        /// Gets or sets the delivery notifications.
        /// </summary>
        /// <value>The delivery notifications.</value>
        Notification DeliveryNotifications { get; set; }

        /// <summary>
        /// Resets the attachments.
        /// </summary>
        void ResetAttachments();

        /// <summary>
        /// Adds the attachment as octet mime type.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        bool AddAttachment(string filename);

        /// <summary>
        /// Adds an Attachment with the specified mime media type.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="mimeMediaType">Type of the MIME media.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        bool AddAttachmentExtended(string filename, string mimeMediaType);

        /// <summary>
        /// Adds an attachment for embedding. Used in conjuction with {AddAttachmentExtended}
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="mimeMediaType">Type of the MIME media e.g. "image/jpeg"</param>
        /// <param name="keyname">The keyname used in the embed tag of the html doc.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        bool AddInlineAttachment(string filename, string mimeMediaType, string keyname);

        /// <summary>
        /// Resets the dictionary of search/replacement strings.
        /// </summary>
        void ResetReplacements();

        /// <summary>
        /// Adds a search/replacement string pair to the replacement dictionary
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void AddReplacement(string key, string value);

        /// <summary>
        /// Replaces the search strings in the email body, with the associated replacement strings from the dictionary.
        /// </summary>
        /// <returns><c>true</c> if search/replace where success full, <c>false</c> otherwise.</returns>
        bool ReplaceInBody();

        /// <summary>
        /// Initializes the alternate view.
        /// </summary>
        void InitAlternateView();

        /// <summary>
        /// Adds a part or segment to the alternate view.
        /// </summary>
        /// <param name="bodyPart">The body part.</param>
        void AddAlternateViewPart(string bodyPart);

        /// <summary>
        /// Adds a new line to the alternate view.
        /// </summary>
        void AddAlternateViewPartNewline();

        /// <summary>
        /// Finishes the alternate view.
        /// </summary>
        void FinishAlternateView();

        /// <summary>
        /// Sends the basic email.
        /// </summary>
        /// <remarks>NOTE: This assumes defaults where: Port = 25, UseSSL= false (true with a user name), UsePickupLocation= false, UseCredentials= true</remarks>
        /// <param name="Server">The server.</param>
        /// <param name="UseDefaultCredentials">if set to <c>true</c> [use default credentials].</param>
        /// <param name="Username">The username.</param>
        /// <param name="Password">The password.</param>
        /// <returns>string.</returns>
        /// <exception cref="ArgumentNullException">Thrown when a param is null.</exception>
        /// <exception cref="InvalidCastException">Thrown when cast fre dependency checking fails.</exception>
        /// <exception cref="ObjectDisposedException">Thrown when the object is already disposed.</exception>
        /// <exception cref="SmtpException">Thrown when one of the smtp configuration params is invalid.</exception>
        /// <exception cref="SmtpFailedRecipientsException">Thrown when recepients exception group is thrown</exception>
        string Send(string Server, bool UseDefaultCredentials, string Username, string Password);

        /// <summary>
        /// Sends the extended email.
        /// </summary>
        /// <param name="Server">The server.</param>
        /// <param name="Port">The port.</param>
        /// <param name="UseSSL">if set to <c>true</c> [use SSL].</param>
        /// <param name="certPath">The cert path.</param>
        /// <param name="certPassword">The cert password.</param>
        /// <param name="UsePickupLocation">if set to <c>true</c> [use pickup location].</param>
        /// <param name="PickupLocation">The pickup location.</param>
        /// <param name="UseCredentials">if set to <c>true</c> [use credentials].</param>
        /// <param name="UseDefaultCredentials">if set to <c>true</c> [use default credentials].</param>
        /// <param name="Username">The username.</param>
        /// <param name="Password">The password.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="ArgumentNullException">Thrown when a param is null.</exception>
        /// <exception cref="InvalidCastException">Thrown when cast fre dependency checking fails.</exception>
        /// <exception cref="ObjectDisposedException">Thrown when the object is already disposed.</exception>
        /// <exception cref="SmtpException">Thrown when one of the smtp configuration params is invalid.</exception>
        /// <exception cref="SmtpFailedRecipientsException">Thrown when recepients exception group is thrown</exception>
        string SendExtended(string Server, int Port, bool UseSSL, string certPath, string certPassword, bool UsePickupLocation, string PickupLocation, bool UseCredentials, bool UseDefaultCredentials, string Username, string Password);

    }

    /// <summary>
    /// A combined object formed by combining MailMessage and SmtpClient.
    /// </summary>
    public class ZendeNo : IACASmptExtended, IDisposable
    {
        private MailMessage mailMessage;
        private StringBuilder bodyBuilder;
        private StringBuilder alternateBuilder;
        private SmtpClient Smtp;
        private Dictionary<string, string> replacementDict;

        #region Constructor/Destructors

        /// <summary>
        /// Initializes a new instance of the ZendeNo class.
        /// </summary>
        public ZendeNo()
        {
            mailMessage = null;
            bodyBuilder = null;
            alternateBuilder = null;
            replacementDict = new Dictionary<string, string>();
            // The constructor already creates a message, so the other members can be used without
            // calling InitializeMailMessage first.
            InitializeMailMessage();
        }

        /// <summary>
        /// Cleanup and cleardown any resources allocated.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing]. This paramater indicates if the calling process is an explict object destruction or intermediate destruction during garbage collection</param>
        protected virtual void Dispose(bool disposing)
        {
            // This class has no finalizer, so the false path never runs from here. Subclasses that
            // add one get a call that does nothing.
            if (disposing)
            {
                if (mailMessage != null)
                {
                    // Setting the fields to null turns later calls into no-ops or defaults
                    // wherever a member checks for null. Members that skip that check, such as
                    // AddRecipient and SetSender, throw instead.
                    mailMessage.Dispose();
                    mailMessage = null;
                }

                if (Smtp != null)
                {
                    Smtp.Dispose();
                    // The client field is normally null between sends. It is set only while a send
                    // is under way, or after a send that threw.
                    Smtp = null;
                }
            }
        }

        #endregion

        #region IACASmptExtended Members

        /// <summary>
        /// Initializes the mail message.
        /// </summary>
        public void InitializeMailMessage()
        {
            // The old message is disposed first, which also closes the file streams its
            // attachments hold. Recipients, sender, attachments and views all start over, while
            // the replacement pairs are kept.
            if (mailMessage != null)
            {
                mailMessage.Dispose();
                mailMessage = null;
            }
            mailMessage = new System.Net.Mail.MailMessage();
            // Both builders start empty here, so any text added before this call is lost.
            bodyBuilder = new System.Text.StringBuilder();
            alternateBuilder = new System.Text.StringBuilder();
        }

        /// <summary>
        /// Gets or sets the subject of the email message.
        /// </summary>
        /// <value>The subject.</value>
        public string Subject
        {
            get
            {
                // An absent message or an unset subject both read as an empty string, never null.
                if (mailMessage != null)
                    if (mailMessage.Subject != null)
                        return mailMessage.Subject.ToString();
                return "";
            }
            set
            {
                mailMessage.Subject = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject encoding type.
        /// </summary>
        /// <value>The subject encoding.</value>
        public MailEncodingType SubjectEncoding
        {
            get
            {
                if (mailMessage == null)
                    return MailEncodingType.DEFAULT;

                if (mailMessage.SubjectEncoding == null)
                    return MailEncodingType.DEFAULT;

                // The comparisons match only the shared Encoding instances. Any other encoding,
                // such as an instance made with Encoding.GetEncoding, reads back as DEFAULT.
                if (mailMessage.SubjectEncoding == System.Text.Encoding.ASCII)
                    return MailEncodingType.ASCII;

                if (mailMessage.SubjectEncoding == System.Text.Encoding.UTF8)
                    return MailEncodingType.UTF8;

                if (mailMessage.SubjectEncoding == System.Text.Encoding.Unicode)
                    return MailEncodingType.UTF16;

                if (mailMessage.SubjectEncoding == System.Text.Encoding.BigEndianUnicode)
                    return MailEncodingType.UTF16BE;

                return MailEncodingType.DEFAULT;
            }
            set
            {
                if (mailMessage == null)
                    return;

                // DEFAULT has no case and so leaves the current encoding unchanged. It cannot be
                // used to clear a setting.
                switch (value)
                {
                    case MailEncodingType.ASCII:
                        mailMessage.SubjectEncoding = System.Text.Encoding.ASCII;
                        break;

                    case MailEncodingType.UTF8:
                        mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;
                        break;

                    case MailEncodingType.UTF16:
                        mailMessage.SubjectEncoding = System.Text.Encoding.Unicode;
                        break;

                    case MailEncodingType.UTF16BE:
                        mailMessage.SubjectEncoding = System.Text.Encoding.BigEndianUnicode;
                        break;
                }

            }
        }

        /// <summary>
        /// Resets the recipient.
        /// </summary>
        /// <param name="rcpType">Type of the RCP.</param>
        public void ResetRecipient(RecipientType rcpType)
        {

            if (mailMessage == null)
                return;

            // Only the list for the given type is cleared. The other two lists and the reply-to
            // list stay as they are.
            switch (rcpType)
            {
                case RecipientType.To:
                    if (mailMessage.To != null)
                        mailMessage.To.Clear();
                    break;

                case RecipientType.BCC:
                    if (mailMessage.Bcc != null)
                        mailMessage.Bcc.Clear();
                    break;

                case RecipientType.CC:
                    if (mailMessage.CC != null)
                        mailMessage.CC.Clear();
                    break;
            }
        }

        /// <summary>
        /// Adds the recipient.
        /// </summary>
        /// <param name="tp">The tp.</param>
        /// <param name="recepient">The recepient.</param>
        public void AddRecipient(RecipientType tp, string recepient)
        {
            switch (tp)
            {
                case RecipientType.To:
                    mailMessage.To.Add(recepient);
                    break;

                case RecipientType.CC:
                    mailMessage.CC.Add(recepient);
                    break;

                case RecipientType.BCC:
                    mailMessage.Bcc.Add(recepient);
                    break;
            }
        }

        /// <summary>
        /// Sets the sender using the default encoding type MailEncodingType.DEFAULT.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        public void SetSender(string FromEmail, string DisplayName)
        {
            SetSenderExtended(FromEmail, DisplayName, MailEncodingType.DEFAULT);
        }

        /// <summary>
        /// Sets the sender using non default encoding as specified.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        /// <param name="tp">The tp encopding type.</param>
        public void SetSenderExtended(string FromEmail, string DisplayName, MailEncodingType tp)
        {
            System.Net.Mail.MailAddress email = null;

            //switch on prefered encoding.
            if (tp == MailEncodingType.DEFAULT)
            {
                // DEFAULT builds the address without an encoding argument, leaving the choice of
                // display name encoding to the mail library.
                email = new System.Net.Mail.MailAddress(FromEmail, DisplayName);
            }
            else
            {
                switch (tp)
                {
                    case MailEncodingType.ASCII:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.ASCII);
                        break;

                    case MailEncodingType.UTF8:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.UTF8);
                        break;

                    case MailEncodingType.UTF16:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.Unicode);
                        break;

                    case MailEncodingType.UTF16BE:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.BigEndianUnicode);
                        break;
                }
            }
            // From is replaced, not added to, so the last call wins. A malformed FromEmail throws
            // before From changes.
            mailMessage.From = email;
        }


        /// <summary>
        /// Resets the reply to.
        /// </summary>
        public void ResetReplyTo()
        {
            if (mailMessage == null)
                return;

            mailMessage.ReplyToList.Clear();
        }

        /// <summary>
        /// Adds the reply to. Using default encoding of MailEncodingType.DEFAULT
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        public void AddReplyTo(string FromEmail, string DisplayName)
        {
            AddReplyToExtended(FromEmail, DisplayName, MailEncodingType.DEFAULT);
        }

        /// <summary>
        /// Adds the reply to using the the prefered encoding type.
        /// </summary>
        /// <param name="FromEmail">From email.</param>
        /// <param name="DisplayName">Display name.</param>
        /// <param name="tp">The prefered encoding type.</param>
        public void AddReplyToExtended(string FromEmail, string DisplayName, MailEncodingType tp)
        {
            System.Net.Mail.MailAddress email = null;

            //switch on prefered encoding.
            if (tp == MailEncodingType.DEFAULT)
            {
                email = new System.Net.Mail.MailAddress(FromEmail, DisplayName);
            }
            else
            {
                switch (tp)
                {
                    case MailEncodingType.ASCII:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.ASCII);
                        break;

                    case MailEncodingType.UTF8:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.UTF8);
                        break;

                    case MailEncodingType.UTF16:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.Unicode);
                        break;

                    case MailEncodingType.UTF16BE:
                        email = new System.Net.Mail.MailAddress(FromEmail, DisplayName, System.Text.Encoding.BigEndianUnicode);
                        break;
                }
            }

            // Reply-to addresses accumulate across calls until ResetReplyTo clears them. The same
            // address added twice appears twice.
            mailMessage.ReplyToList.Add(email);
        }

        /// <summary>
        /// Initializes the body.
        /// </summary>
        public void InitBody()
        {
            if (mailMessage != null)
            {
                bodyBuilder = new System.Text.StringBuilder();
                // The body text is cleared as well as the builder, so a send before the next
                // FinishBody goes out with an empty body. Alternate view text is untouched.
                mailMessage.Body = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the body is HTML formatted.
        /// </summary>
        /// <value><c>true</c> if body is HTML formatted; otherwise, <c>false</c>.</value>
        public bool BodyIsHtml
        {
            get
            {
                if (mailMessage == null)
                    return false;
                return mailMessage.IsBodyHtml;
            }
            set
            {
                if (mailMessage == null)
                    return;
                mailMessage.IsBodyHtml = value;
            }
        }

        /// <summary>
        /// Adds a part or segment to the body of the email.
        /// </summary>
        /// <param name="bodyPart">The body part.</param>
        public void AddBodyPart(string bodyPart)
        {
            if (mailMessage == null)
                return;

            // Text stays in the builder and reaches the message only when FinishBody copies it
            // over.
            bodyBuilder.Append(bodyPart);
        }

        /// <summary>
        /// Adds a new line to the body of the email.
        /// </summary>
        public void AddBodyPartNewline()
        {
            if (mailMessage == null)
                return;
            // AppendLine uses Environment.NewLine, which is "\r\n" on Windows.
            bodyBuilder.AppendLine();
        }

        /// <summary>
        /// Finishes the body text of the email.
        /// </summary>
        public void FinishBody()
        {
            if (mailMessage == null)
                return;

            // This copies a snapshot of the builder. Text appended later needs another call before
            // it reaches the message.
            mailMessage.Body = bodyBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the prefered encoding for the body of the email. (ANSI, UTF8 etc.)
        /// </summary>
        /// <value>The body encoding.</value>
        public MailEncodingType BodyEncoding
        {
            get
            {
                if (mailMessage == null)
                    return MailEncodingType.DEFAULT;

                if (mailMessage.BodyEncoding == null)
                    return MailEncodingType.DEFAULT;

                if (mailMessage.BodyEncoding == System.Text.Encoding.ASCII)
                    return MailEncodingType.ASCII;

                if (mailMessage.BodyEncoding == System.Text.Encoding.UTF8)
                    return MailEncodingType.UTF8;

                if (mailMessage.BodyEncoding == System.Text.Encoding.Unicode)
                    return MailEncodingType.UTF16;

                if (mailMessage.BodyEncoding == System.Text.Encoding.BigEndianUnicode)
                    return MailEncodingType.UTF16BE;

                return MailEncodingType.DEFAULT;
            }
            set
            {
                if (mailMessage == null)
                    return;

                // As with the subject, DEFAULT leaves the current body encoding unchanged.
                switch (value)
                {
                    case MailEncodingType.ASCII:
                        mailMessage.BodyEncoding = System.Text.Encoding.ASCII;
                        break;

                    case MailEncodingType.UTF8:
                        mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                        break;

                    case MailEncodingType.UTF16:
                        mailMessage.BodyEncoding = System.Text.Encoding.Unicode;
                        break;

                    case MailEncodingType.UTF16BE:
                        mailMessage.BodyEncoding = System.Text.Encoding.BigEndianUnicode;
                        break;

                }
            }
        }

        /// <summary>
        /// Gets or sets the priority of the email message.
        /// </summary>
        /// <value>The priority.</value>
        public Priority Priority
        {
            get
            {
                if (mailMessage == null)
                    return Priority.Normal;
                // Priority values are mapped by name, because the order of this enum differs from
                // MailPriority.
                switch (mailMessage.Priority)
                {
                    case System.Net.Mail.MailPriority.High:
                        return Priority.High;
                    case System.Net.Mail.MailPriority.Low:
                        return Priority.Low;
                    case System.Net.Mail.MailPriority.Normal:
                        return Priority.Normal;
                    default:
                        return Priority.Normal;
                }
            }
            set
            {
                if (mailMessage == null)
                    return;

                switch (value)
                {
                    case Priority.High:
                        mailMessage.Priority = System.Net.Mail.MailPriority.High;
                        break;
                    case Priority.Low:
                        mailMessage.Priority = System.Net.Mail.MailPriority.Low;
                        break;
                    case Priority.Normal:
                        mailMessage.Priority = System.Net.Mail.MailPriority.Normal;
                        break;
                }

            }
        }

        /// <summary>
        /// Gets or sets the delivery notifications.
        /// </summary>
        /// <value>The delivery notifications.</value>
        public Notification DeliveryNotifications
        {
            get
            {
                if (mailMessage == null)
                    return Notification.None;

                // DeliveryNotificationOptions is a flags type, and combined values such as
                // OnSuccess with OnFailure fall to the default and read as None. The setter here
                // can only store one option at a time.
                switch (mailMessage.DeliveryNotificationOptions)
                {
                    case System.Net.Mail.DeliveryNotificationOptions.Delay:
                        return Notification.Delay;
                    case System.Net.Mail.DeliveryNotificationOptions.Never:
                        return Notification.Never;
                    case System.Net.Mail.DeliveryNotificationOptions.None:
                        return Notification.None;
                    case System.Net.Mail.DeliveryNotificationOptions.OnFailure:
                        return Notification.OnFailure;
                    case System.Net.Mail.DeliveryNotificationOptions.OnSuccess:
                        return Notification.OnSuccess;
                    default:
                        return Notification.None;
                }
            }
            set
            {
                if (mailMessage == null)
                    return;

                switch (value)
                {
                    case Notification.Delay:
                        mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.Delay;
                        break;
                    case Notification.Never:
                        mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.Never;
                        break;
                    case Notification.None:
                        mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.None;
                        break;
                    case Notification.OnFailure:
                        mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
                        break;
                    case Notification.OnSuccess:
                        mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnSuccess;
                        break;
                }

            }
        }

        /// <summary>
        /// Resets the attachments.
        /// </summary>
        public void ResetAttachments()
        {
            if (mailMessage == null)
                return;
            mailMessage.Attachments.Clear();
        }

        /// <summary>
        /// Adds the attachment as octet mime type.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        public bool AddAttachment(string filename)
        {
            return AddAttachmentExtended(filename, string.Empty);
        }

        /// <summary>
        /// Adds an Attachment with the specified mime media type.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="mimeMediaType">Type of the MIME media.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        public bool AddAttachmentExtended(string filename, string mimeMediaType)
        {
            if (mailMessage == null)
                return false;

            try
            {
                System.Net.Mail.Attachment attachment = null;
                // A null or empty media type both fall back to the one-argument constructor, which
                // picks the content type for the file itself. AddAttachment relies on the empty
                // string to reach this branch.
                if (mimeMediaType == null)
                {
                    attachment = new System.Net.Mail.Attachment(filename);
                }
                else if (mimeMediaType.Length == 0)
                {
                    attachment = new System.Net.Mail.Attachment(filename);
                }
                else
                {
                    attachment = new System.Net.Mail.Attachment(filename, mimeMediaType);
                }
                // The attachment keeps its file stream open until the message is disposed, through
                // InitializeMailMessage or Dispose.
                mailMessage.Attachments.Add(attachment);
                return true;

            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds an attachment for embedding. Used in conjuction with <see cref="AddAttachmentExtended" />
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="mimeMediaType">Type of the MIME media e.g. "image/jpeg"</param>
        /// <param name="keyname">The keyname used in the embed tag of the html doc.</param>
        /// <returns><c>true</c> if attachment added, <c>false</c> otherwise.</returns>
        public bool AddInlineAttachment(string filename, string mimeMediaType, string keyname)
        {
            if (mailMessage == null)
                return false;
            try
            {
                System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(filename);

                // Inline and the "inline" disposition type are both set so the part is marked for
                // display within the body rather than as a download.
                attachment.ContentDisposition.Inline = true;
                attachment.ContentDisposition.DispositionType = "inline";
                // The HTML body refers to this part as "cid:" followed by keyname, so keyname must
                // match the reference in the body exactly.
                attachment.ContentId = keyname;
                // The media type is set after construction, so a null or malformed mimeMediaType
                // throws here and the method returns false without adding the attachment.
                attachment.ContentType.MediaType = mimeMediaType;
                // The content name is only the file name without its folder, for example
                // "logo.jpg" from "C:\img\logo.jpg", so the local path does not travel with the
                // message.
                attachment.ContentType.Name = Path.GetFileName(filename);
                mailMessage.Attachments.Add(attachment);

            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the dictionary of search/replacement strings.
        /// </summary>
        public void ResetReplacements()
        {
            // Only the pairs are cleared. Text already replaced in the builders stays as it is.
            replacementDict.Clear();
        }

        /// <summary>
        /// Adds a search/replacement string pair to the replacement dictionary
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void AddReplacement(string key, string value)
        {
            // Adding a key that already exists replaces its value, so the last value given for a
            // key wins. A null key throws from ContainsKey.
            if (replacementDict.ContainsKey(key))
                replacementDict.Remove(key);

            replacementDict.Add(key, value);
        }

        /// <summary>
        /// Replaces the search strings in the email body, with the associated replacement strings from the dictionary.
        /// </summary>
        /// <returns><c>true</c> if search/replace where success full, <c>false</c> otherwise.</returns>
        public bool ReplaceInBody()
        {
            // The replacements act on the two text builders, not on the message itself. Call this
            // before FinishBody and FinishAlternateView, because those copy the builder text into
            // the message and FinishAlternateView empties its builder afterwards.
            foreach (string key in replacementDict.Keys)
            {
                bodyBuilder.Replace(key, replacementDict[key]);
                alternateBuilder.Replace(key, replacementDict[key]);
            }
            // The result is always true. Any failure, such as a null value, surfaces as an
            // exception instead.
            return true;
        }

        /// <summary>
        /// Initializes the alternate view.
        /// </summary>
        public void InitAlternateView()
        {
            if (mailMessage != null)
            {
                alternateBuilder = new System.Text.StringBuilder();
            }
        }


        /// <summary>
        /// Adds a part or segment to the alternate view.
        /// </summary>
        /// <param name="bodyPart">The body part.</param>
        public void AddAlternateViewPart(string bodyPart)
        {
            if (mailMessage == null)
                return;

            alternateBuilder.Append(bodyPart);
        }

        /// <summary>
        /// Adds a new line to the alternate view.
        /// </summary>
        public void AddAlternateViewPartNewline()
        {
            if (mailMessage == null)
                return;
            alternateBuilder.AppendLine();
        }

        /// <summary>
        /// Finishes the alternate view.
        /// </summary>
        public void FinishAlternateView()
        {
            if (mailMessage == null)
                return;
            // Each call adds one more plain-text view to the message. The builder is then replaced
            // by an empty one, so calling this twice adds two views, and the second holds only
            // text added after the first call.
            ContentType plainText = new ContentType("text/plain");
            AlternateView avText;
            avText = AlternateView.CreateAlternateViewFromString(alternateBuilder.ToString(), plainText);
            mailMessage.AlternateViews.Add(avText);
            alternateBuilder = new StringBuilder();
        }

        /// <summary>
        /// Sends the basic email.
        /// </summary>
        /// <remarks>NOTE: This assumes defaults where: Port = 25, UseSSL= false (true with a user name), UsePickupLocation= false, UseCredentials= true</remarks>
        /// <param name="Server">The server.</param>
        /// <param name="UseDefaultCredentials">if set to <c>true</c> [use default credentials].</param>
        /// <param name="Username">The username.</param>
        /// <param name="Password">The password.</param>
        /// <returns>string.</returns>
        /// <exception cref="ArgumentNullException">Thrown when a param is null.</exception>
        /// <exception cref="InvalidCastException">Thrown when cast fre dependency checking fails.</exception>
        /// <exception cref="ObjectDisposedException">Thrown when the object is already disposed.</exception>
        /// <exception cref="SmtpException">Thrown when one of the smtp configuration params is invalid.</exception>
        /// <exception cref="SmtpFailedRecipientsException">Thrown when recepients exception group is thrown</exception>
        public string Send(string Server, bool UseDefaultCredentials, string Username, string Password)
        {
            // A new client is created on every send, and it is disposed and cleared only after a
            // successful send.
            Smtp = new System.Net.Mail.SmtpClient();
            string sMsg = "";

            Smtp.Host = Server;
            // Port 25 is fixed for this basic path. Use SendExtended for any other port, for SSL
            // or for a pickup folder.
            Smtp.Port = 25;
            Smtp.UseDefaultCredentials = UseDefaultCredentials;
            Smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;

            // Explicit credentials are built only when default credentials are off. A null
            // Username or Password is passed straight to NetworkCredential. With a user name the
            // mail only goes over an encrypted connection (STARTTLS).
            if (!Smtp.UseDefaultCredentials)
            {
                Smtp.Credentials = new System.Net.NetworkCredential(Username, Password);
                Smtp.EnableSsl = !String.IsNullOrEmpty(Username);
            }

            try
            {
                // Any exception is rethrown once it has been inspected, so the returned message
                // text is only ever seen after a successful send, and it is then empty.
                Smtp.Send(mailMessage);
            }
            catch (Exception ex)
            {
                // The message is copied here but never leaves the method, because the throw below
                // always runs.
                if (ex is ArgumentNullException || ex is InvalidCastException || ex is ObjectDisposedException || ex is SmtpException || ex is SmtpFailedRecipientsException)
                    sMsg = ex.Message;

                throw;
            }

            Smtp.Dispose();
            Smtp = null;

            return sMsg;
        }
        /// <summary>
        /// Sends the extended email.
        /// </summary>
        /// <param name="Server">The server.</param>
        /// <param name="Port">The port.</param>
        /// <param name="UseSSL">if set to <c>true</c> [use SSL].</param>
        /// <param name="certPath">The cert path.</param>
        /// <param name="certPassword">The cert password.</param>
        /// <param name="UsePickupLocation">if set to <c>true</c> [use pickup location].</param>
        /// <param name="PickupLocation">The pickup location.</param>
        /// <param name="UseCredentials">if set to <c>true</c> [use credentials].</param>
        /// <param name="UseDefaultCredentials">if set to <c>true</c> [use default credentials].</param>
        /// <param name="Username">The username.</param>
        /// <param name="Password">The password.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="ArgumentNullException">Thrown when a param is null.</exception>
        /// <exception cref="InvalidCastException">Thrown when cast fre dependency checking fails.</exception>
        /// <exception cref="ObjectDisposedException">Thrown when the object is already disposed.</exception>
        /// <exception cref="SmtpException">Thrown when one of the smtp configuration params is invalid.</exception>
        /// <exception cref="SmtpFailedRecipientsException">Thrown when recepients exception group is thrown</exception>
        public string SendExtended(string Server, int Port, bool UseSSL, string certPath, string certPassword,
            bool UsePickupLocation, string PickupLocation, bool UseCredentials, bool UseDefaultCredentials,
            string Username, string Password)
        {
            string sMsg = string.Empty;

            Smtp = new System.Net.Mail.SmtpClient();

            try
            {
                Smtp.Host = Server;
                Smtp.Port = Port;

                // When UseCredentials is false, the client keeps its own default credential
                // settings and neither UseDefaultCredentials nor Username/Password is applied.
                if (UseCredentials)
                {
                    Smtp.UseDefaultCredentials = UseDefaultCredentials;

                    if (!UseDefaultCredentials)
                        Smtp.Credentials = new System.Net.NetworkCredential(Username, Password);
                }
                // For a pickup folder the client writes the message as a file into PickupLocation.
                // Host, Port and the SSL settings then play no part in delivery.
                if (UsePickupLocation)
                {
                    Smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    Smtp.PickupDirectoryLocation = PickupLocation;
                }
                else
                    Smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;

                if (UseSSL)
                {
                    Smtp.EnableSsl = true;

                    // An empty certPath means SSL without a client certificate. A non-empty path
                    // must name a certificate file that opens with certPassword, or the
                    // constructor throws before anything is sent.
                    if (certPath.Length > 0)
                    {
                        Smtp.ClientCertificates.Add(new X509Certificate(certPath, certPassword));
                    }
                }
                // On any exception the throw below runs, so the caller must handle SmtpException
                // and the others itself. A successful send returns an empty string.
                Smtp.Send(mailMessage);

            }
            catch (Exception ex)
            {
                if (ex is ArgumentNullException || ex is InvalidCastException || ex is ObjectDisposedException || ex is SmtpException || ex is SmtpFailedRecipientsException)
                    sMsg = ex.Message;

                throw;
            }

            Smtp.Dispose();
            Smtp = null;

            return sMsg;

        }
        #endregion
    }

    #region ENUMS

    /// <summary>
    /// Enum MailEncodingType
    /// </summary>
    public enum MailEncodingType
    {
        ASCII,
        UTF8,
        UTF16,
        UTF16BE,
        /// <summary>
        /// DEFAULT is declared last, so default(MailEncodingType), an uninitialised field of this
        /// type, is ASCII rather than DEFAULT.
        /// </summary>
        DEFAULT
    }

    /// <summary>
    /// Enum RecipientType
    /// </summary>
    public enum RecipientType
    {
        To,
        CC,
        BCC
    };

    /// <summary>
    /// Enum Priority
    /// </summary>
    public enum Priority
    {
        /// <summary>
        /// High is declared first, so default(Priority) is High rather than Normal.
        /// </summary>
        High,
        Low,
        Normal
    };

    /// <summary>
    /// Enum Notification
    /// </summary>
    public enum Notification
    {
        /// <summary>
        /// None is declared first, so default(Notification) is None.
        /// </summary>
        None,
        OnSuccess,
        OnFailure,
        Delay,
        Never
    }
    #endregion
}
