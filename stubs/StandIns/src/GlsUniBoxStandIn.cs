// Stand-in for the GLS UniBox label box that 032 (UniConnector) talks to: plain TCP, one exchange per
// connection, a record framed as \\\\\GLS\\\\\ Tag:Value|... /////GLS/////. Answers the record with
// the box's fields added, computed from it: parcel number and track id from the customer number and a
// counter, the routing fields from the receiver's postcode and country.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    public class GlsUniBoxStandIn : TcpStandIn
    {
        const string FrameStart = @"\\\\\GLS\\\\\", FrameEnd = @"/////GLS/////";
        int counter;

        public GlsUniBoxStandIn Start(int port)
        {
            Listen(port);
            return this;
        }

        protected override void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            var text = new StringBuilder();
            var buffer = new byte[4096];
            int n;
            while (!text.ToString().Contains(FrameEnd) && (n = stream.Read(buffer, 0, buffer.Length)) > 0)
                text.Append(Encoding.GetEncoding("ISO-8859-1").GetString(buffer, 0, n));
            string record = text.ToString();
            int from = record.IndexOf(FrameStart), to = record.IndexOf(FrameEnd);
            var tags = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (from >= 0 && to > from)
                foreach (string field in record.Substring(from + FrameStart.Length, to - from - FrameStart.Length).Split('|'))
                    if (field.Contains(":"))
                        tags[field.Substring(0, field.IndexOf(':'))] = field.Substring(field.IndexOf(':') + 1);
            lock (this)
                Answer(tags);
            string reply = FrameStart + string.Concat(tags.Select(t => t.Key + ":" + t.Value + "|")) + FrameEnd;
            byte[] data = Encoding.GetEncoding("ISO-8859-1").GetBytes(reply);
            stream.Write(data, 0, data.Length);
        }

        void Answer(IDictionary<string, string> tags)
        {
            string customer, zip, country;
            tags.TryGetValue("T805", out customer);
            tags.TryGetValue("T330", out zip);
            tags.TryGetValue("T100", out country);
            if (string.IsNullOrEmpty(customer) || customer.Length != 8 || !customer.All(char.IsDigit) || string.IsNullOrEmpty(zip) || string.IsNullOrEmpty(country))
            {
                tags["RESULT"] = "E001:T805,T330,T100 required";
                return;
            }
            string number = customer + (++counter % 100000).ToString("00000");
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
                sum += (number[i] - '0') * (i % 2 == 0 ? 3 : 1);
            string parcel = number + (10 - sum % 10) % 10;
            string digits = new string(zip.Where(char.IsDigit).ToArray()).PadRight(4, '0');
            tags["T400"] = parcel.Substring(2);
            tags["T8913"] = "Z" + long.Parse(parcel).ToString("X10");
            tags["T101"] = country.ToUpperInvariant() + digits.Substring(0, 2);
            tags["T320"] = digits.Substring(0, 4);
            tags["T8970"] = "A";
            tags["RESULT"] = "E000:" + parcel;
        }

    }
}
