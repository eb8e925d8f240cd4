/*
 * Sends mail through a local SMTP server on loopback and checks the raw text it received, found by
 * its subject line. The class fixture starts that server once and shares it among the tests in the
 * class, so each test gives its message a unique subject to pick it out. NorveLin and ZendeNo are
 * each built up by setter calls and then sent; Send returns an empty string on success and error
 * text otherwise. One ZendeNo test also uses a second server on a free port, and another writes to
 * a pickup folder instead of any server.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    // Mail parts (015, 028) against a real SMTP server (aiosmtpd) on loopback port 25, which
    // NorveLin and ZendeNo.Send always use.
    public class MailTests : Xunit.IClassFixture<SmtpServer>
    {
        readonly SmtpServer server;

        public MailTests(SmtpServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The name starts with "invoice-" so the received mail can be checked for that filename,
        /// while the GUID keeps each file unique.
        /// </summary>
        static string Attachment()
        {
            string path = Path.Combine(Path.GetTempPath(), "invoice-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, "attached text");
            return path;
        }

        [Fact]
        public void NorveLin_SendsComposedMail()
        {
            using (var mail = new CynoRio.NorveLin())
            {
                mail.SetFrom("NAV", "nav@example.com");
                mail.SetSubject("Invoice 42");
                mail.AddRecipients("a@example.com,b@example.com");
                mail.AddCC("c@example.com");
                mail.AddBCC("d@example.com");
                mail.AppendBody("Dear customer,");
                mail.AppendBody("<b>see attachment</b>");
                mail.SetHtmlFormatted(true);
                Assert.True(mail.AddAttachment(Attachment()));
                // A path with no file behind it is refused with false, and the rest of the mail
                // still goes out.
                Assert.False(mail.AddAttachment("/no/such/file"));
                Assert.Equal("", mail.Send("127.0.0.1", false, "", ""));

                string received = server.Message("Subject: Invoice 42");
                // The received text lists all four addresses, Bcc included, under X-RcptTo, while
                // the check below shows that no Bcc header went out with the message.
                Assert.Contains("X-RcptTo: a@example.com, b@example.com, c@example.com, d@example.com", received);
                Assert.Contains("Cc: c@example.com", received);
                Assert.DoesNotContain("Bcc:", received);
                Assert.Contains("content-type: text/html", received);
                // Line endings are brought to CRLF before comparing, so the two AppendBody calls
                // are checked as separate lines however the server stored them.
                Assert.Contains("Dear customer,\r\n<b>see attachment</b>", received.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                Assert.Contains("filename=invoice-", received);
                // The attachment arrives Base64-encoded, so the test encodes the known text the
                // same way and looks for it.
                Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("attached text")), received);
            }
            using (var secured = new CynoRio.NorveLin())
            {
                secured.SetFrom("NAV", "nav@example.com");
                secured.AddRecipients("a@example.com");
                secured.AppendBody("Dear customer,");
                // a password only goes over an encrypted connection, which this server does not offer
                Assert.NotEqual("", secured.Send("127.0.0.1", false, "nav", "secret"));
            }
        }

        [Fact]
        public void NorveLin_ChecksAddresses()
        {
            var mail = new CynoRio.NorveLin();
            Assert.True(mail.CheckValidEmail("jan.de-vries@example.nl"));
            Assert.False(mail.CheckValidEmail("jan@"));
            Assert.False(mail.CheckValidEmail("x jan@example.nl"));
            // Address lists are split on commas only: a space after the comma makes the list fail,
            // as does any entry that is not an address.
            Assert.True(mail.CheckValidEmailAddresses("a@example.com,b@example.org"));
            Assert.False(mail.CheckValidEmailAddresses("a@example.com, b@example.org"));
            Assert.False(mail.CheckValidEmailAddresses("a@example.com,nope"));
        }

        /// <summary>
        /// Compose keeps the order the body calls need: InitBody before body parts,
        /// InitAlternateView before its parts, and the replacements added and applied with
        /// ReplaceInBody before FinishBody and FinishAlternateView.
        /// </summary>
        static CynoRio.ZendeNo Compose(string subject)
        {
            var mail = new CynoRio.ZendeNo();
            mail.SetSender("shop@example.com", "Shop");
            mail.AddReplyTo("service@example.com", "Service");
            mail.AddRecipient(CynoRio.RecipientType.To, "klant@example.com");
            mail.AddRecipient(CynoRio.RecipientType.CC, "copy@example.com");
            mail.Subject = subject;
            mail.BodyIsHtml = true;
            mail.InitBody();
            mail.AddBodyPart("<p>Order {NO} for {NAME}</p>");
            mail.AddBodyPartNewline();
            mail.InitAlternateView();
            mail.AddAlternateViewPart("Order {NO} for {NAME}");
            mail.AddReplacement("{NO}", "SO-1001");
            mail.AddReplacement("{NAME}", "Jansen");
            Assert.True(mail.ReplaceInBody());
            mail.FinishBody();
            mail.FinishAlternateView();
            Assert.True(mail.AddAttachment(Attachment()));
            mail.Priority = CynoRio.Priority.High;
            mail.DeliveryNotifications = CynoRio.Notification.OnFailure;
            return mail;
        }

        [Fact]
        public void ZendeNo_SendsBySmtp()
        {
            using (var mail = Compose("Order mail 1"))
                Assert.Equal("", mail.Send("127.0.0.1", false, "", ""));
            string received = server.Message("Subject: Order mail 1");
            Assert.Contains("X-RcptTo: klant@example.com, copy@example.com", received);
            Assert.Contains("Reply-To: \"Service\" <service@example.com>", received);
            Assert.Contains("<p>Order SO-1001 for Jansen</p>", received);
            // The plain-text alternate view is sent next to the HTML body, and no {NAME} remains
            // anywhere, so the replacements reached both views.
            Assert.Contains("content-type: text/plain", received);
            Assert.DoesNotContain("{NAME}", received);
            // Priority.High shows up in the received header as "Priority: urgent".
            Assert.Contains("Priority: urgent", received);
            Assert.Contains("filename=invoice-", received);

            using (var other = new SmtpServer(StandIns.HttpStandIn.FreePort()))
            using (var mail = Compose("Order mail 2"))
            {
                // SendExtended takes the port explicitly, so this mail reaches the second server
                // and not the shared one on port 25.
                Assert.Equal("", mail.SendExtended("127.0.0.1", other.Port, false, "", "", false, "", true, false, "u", "p"));
                Assert.Contains("<p>Order SO-1001 for Jansen</p>", other.Message("Subject: Order mail 2"));
            }
        }

        [Fact]
        public void ZendeNo_DropsInPickupFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pickup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var mail = Compose("Order mail 3"))
            {
                // the encodings apply on a new message too
                mail.SubjectEncoding = CynoRio.MailEncodingType.UTF8;
                mail.BodyEncoding = CynoRio.MailEncodingType.UTF8;
                Assert.Equal(CynoRio.MailEncodingType.UTF8, mail.SubjectEncoding);
                Assert.Equal(CynoRio.MailEncodingType.UTF8, mail.BodyEncoding);
                // With the pickup flag set, the host is not contacted; the message is written as a
                // file into the folder instead.
                Assert.Equal("", mail.SendExtended("unused", 25, false, "", "", true, folder, false, false, "", ""));
            }
            // Single() demands exactly one file in the new folder: the message just written.
            string eml = File.ReadAllText(Directory.GetFiles(folder).Single());
            Assert.Contains("klant@example.com", eml);
            Assert.Contains("Order SO-1001 for Jansen", eml);
            Assert.Contains("invoice-", eml);
        }
    }
}
