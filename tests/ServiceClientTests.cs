/*
 * Checks three clients against local servers. The first is ObvaTec, which posts transaction XML to
 * a server checking domain-qualified credentials. The second is UniConnector, which builds a
 * tagged parcel record, validates it and exchanges it with a label-box server at a host and port.
 * The third is MachineInfo's lookup of the session's client name. ObvaTec tests assert on the bool
 * result, the ref response, LastErrorMessage and what the server stored per subscription.
 * UniConnector tests fill a record through Parcel, then read back its raw string, enumerator,
 * validation outcome and the fields the box returns.
 */
using System;
using StandIns;
using Xunit;

namespace Tests
{
    // 001 ObvaTec (Blue10), 032 UniConnector (GLS label box), 025 MachineInfo (RDP client name).
    public class ServiceClientTests
    {
        /// <summary>
        /// The server was created with ACME\nav, while the client gets domain and user separately;
        /// the passing test shows they reach the server in that combined form.
        /// </summary>
        static ObvaTec.IObvaTec Blue10(Blue10StandIn server)
        {
            ObvaTec.IObvaTec com = new ObvaTec.ObvaTec();
            com.setURL = server.BaseUrl + "Blue10.asmx";
            com.setUser = "nav";
            com.setPW = "b10pass";
            com.setDomain = "ACME";
            return com;
        }

        [Fact]
        public void ObvaTec_LoadsTransactionXml()
        {
            using (var server = new Blue10StandIn(@"ACME\nav", "b10pass"))
            {
                server.Start(0);
                var com = Blue10(server);
                string response = null;
                // On success the response reports how many records were loaded, and the server
                // keeps the parsed XML under the subscription key SUB1.
                Assert.True(com.LoadTransactionEx("SUB1", "AddPurchaseInvoice", "<Invoice><No>INV1</No></Invoice>", ref response));
                Assert.Contains("<Count>1</Count>", response);
                Assert.Equal("INV1", (string)server.Loaded["SUB1"][0].Element("No"));
                // After success LastErrorMessage is an empty string, not null.
                Assert.Equal("", com.LastErrorMessage);
            }
        }

        [Fact]
        public void ObvaTec_BadXmlUnknownFunctionAndCredentialsFail()
        {
            using (var server = new Blue10StandIn(@"ACME\nav", "b10pass"))
            {
                server.Start(0);
                var com = Blue10(server);
                string response = "";
                // The closing tag does not match, so the XML is ill-formed; the call fails yet
                // response is still filled with the server's answer.
                Assert.False(com.LoadTransactionEx("SUB1", "AddVendor", "<Vendor><No>V1</Vendor>", ref response));
                Assert.Equal("Function XML is not well-formed", com.LastErrorMessage);
                Assert.NotEqual("", response);
                Assert.False(com.LoadTransactionEx("SUB1", "DeleteAll", "<x/>", ref response));
                Assert.Equal("Unknown function DeleteAll", com.LastErrorMessage);
                com.setPW = "wrong";
                // A wrong password fails too; since every call in this test failed, nothing was
                // stored for SUB1.
                Assert.False(com.LoadTransactionEx("SUB1", "AddVendor", "<x/>", ref response));
                Assert.NotEqual("", com.LastErrorMessage);
                Assert.False(server.Loaded.ContainsKey("SUB1"));
            }
        }

        /// <summary>
        /// Six tags are set; T530 uses a decimal comma and T8903 contains the pipe that separates
        /// pairs in the raw record.
        /// </summary>
        static CynoRio.IUniConnector Parcel()
        {
            CynoRio.IUniConnector uni = new CynoRio.UniConnector();
            uni.SetValue("T100", "NL");
            uni.SetValue("T330", "3526 KL");
            uni.SetValue("T530", "2,5");
            uni.SetValue("T805", "12345678");
            uni.SetValue("T860", "Jansen BV");
            uni.SetValue("T8903", "a|b");
            return uni;
        }

        [Fact]
        public void UniConnector_BuildsAndValidatesRecord()
        {
            var uni = Parcel();
            // The raw form puts each tag:value pair, followed by a pipe, between fixed start and
            // end markers; the pipe inside T8903's value is written as ¬ so it cannot split the
            // record.
            Assert.Equal(@"\\\\\GLS\\\\\T100:NL|T330:3526 KL|T530:2,5|T805:12345678|T860:Jansen BV|T8903:a¬b|/////GLS/////", uni.GetRawString());
            // The collection is reset before stepping; the first entry is T100, the first tag that
            // was set.
            uni.ResetCollection();
            Assert.True(uni.MoveNextInCollection());
            Assert.Equal("T100", uni.GetCurrentKeyInCollection());
            Assert.Equal("NL", uni.GetCurrentValueInCollection());
            foreach (string tag in new[] { "T800", "T810", "T820", "T821", "T822", "T823", "T853", "T854", "T863", "T864", "T8700", "T8914" })
                uni.SetValue(tag, "NL");
            // Even with these tags added, validation fails and names T8915 as the missing required
            // tag.
            Assert.False(uni.ValidateValues());
            Assert.Equal("Required tag T8915 is missing.", uni.LastErrorMessage);
            uni.SetValue("T8915", "1");
            Assert.True(uni.ValidateValues());
            // A letter in T805 makes validation fail, and so does T530 written with a decimal
            // point instead of a comma.
            uni.SetValue("T805", "1234567X");
            Assert.False(uni.ValidateValues());
            uni.SetValue("T805", "12345678");
            uni.SetValue("T530", "2.5");
            Assert.False(uni.ValidateValues());
        }

        [Fact]
        public void UniConnector_ExchangesWithLabelBox()
        {
            using (var box = new GlsUniBoxStandIn().Start(0))
            {
                var uni = Parcel();
                uni.HostURL = "127.0.0.1";
                uni.Port = box.Port;
                Assert.True(uni.ValidateHostURL());
                // LastErrorMessage is passed as the assertion message so a failed exchange shows
                // its reason.
                Assert.True(uni.SendToHost(), uni.LastErrorMessage);
                // RESULT holds a five-character prefix and then the parcel number, which matches
                // ConstructParcelNo for the record's T805 and sequence 1.
                string parcel = uni.GetValue("RESULT").Substring(5);
                Assert.Equal(uni.ConstructParcelNo("12345678", 1), parcel);
                // T400 is the parcel number without its first two characters.
                Assert.Equal(parcel.Substring(2), uni.GetValue("T400"));
                Assert.Equal("NL35", uni.GetValue("T101"));
                Assert.Equal("Jansen BV", uni.GetValue("T860"));
                // The ¬ sent in the raw record comes back as a pipe in the parsed reply.
                Assert.Equal("a|b", uni.GetValue("T8903"));

                // A freshly found free port has no listener, so SendToHost returns false and sets
                // an error.
                uni.Port = HttpStandIn.FreePort();
                Assert.False(uni.SendToHost());
                Assert.NotEqual("", uni.LastErrorMessage);
            }
        }

        [Fact]
        public void UniConnector_ParcelNumberCheckDigit()
        {
            var uni = new CynoRio.UniConnector();
            // For 12345678 and sequence 1 the result is 14 characters, the eight input digits
            // followed by 000019.
            Assert.Equal("12345678000019", uni.ConstructParcelNo("12345678", 1));
            // The string form of the sequence gives the same number as the int form.
            Assert.Equal(uni.ConstructParcelNo("12345678", 42), uni.ConstructParcelNoFromString("12345678", "42"));
            // A four-digit input throws exactly System.Exception, since Assert.Throws does not
            // accept subclasses.
            Assert.Throws<Exception>(() => uni.ConstructParcelNo("1234", 1));
        }

        [Fact]
        public void MachineInfo_ClientNameOfSession()
        {
            // The client name comes from the CLIENTNAME environment variable of the session.
            Environment.SetEnvironmentVariable("CLIENTNAME", "WS-0042");
            Assert.Equal("WS-0042", MidaVan.MachineInfo.GetClientMachineName());
        }
    }
}
