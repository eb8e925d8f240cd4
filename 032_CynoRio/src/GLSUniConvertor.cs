/*
 * Turns a key/value record into one framed line of text and back, and maps that text to and from
 * wire bytes. FromDictToGLS writes the pairs, sorted by key, as "key:value|" between the start and
 * end markers. FillPropSetFromString strips the markers and splits the line back into a
 * dictionary. Only the value under T8903 has '|' swapped for '¬' on the way out and back on the
 * way in, and the byte helpers carry '¬' as 0xAC. ConstructParcelNo builds a 14-digit number from
 * an 8-digit customer number, a 5-digit count and a weighted check digit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace CynoRio
{
    public class GLSUniConvertor
    {
        public const string GLSStart = @"\\\\\GLS\\\\\";
        public const string GLSEnd = @"/////GLS/////";
           
        public static string FromDictToGLS(Dictionary<string, string> PropSet)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(GLSStart);
            
            // Sorting by key makes the same set always give the same text, and the Select copies
            // each pair unchanged. Every pair, the last included, ends with '|', so an empty
            // dictionary gives the two markers back to back.
            foreach (KeyValuePair<string,string> prop in PropSet.OrderBy(keyval => keyval.Key).Select(keyval => new KeyValuePair<string, string>(keyval.Key, keyval.Value)))
            {
                sb.Append(prop.Key );
                sb.Append(":");
                // Other values are written as they are, so they must not contain '|' if they are
                // to be read back as one pair.
                if (prop.Key == "T8903")
                {
                    sb.Append( GLSEncode(prop.Value) );
                }
                else
                {
                    sb.Append( prop.Value );
                }

                sb.Append("|");
            }

            sb.Append(GLSEnd);
                       
            return sb.ToString();

        }

        /// <summary>
        /// GLSEncode and GLSDecode are inverses only for values that held no '¬' before encoding,
        /// because GLSDecode turns every '¬' into '|'. A null value throws at Contains.
        /// </summary>
        public static string GLSEncode(string valstr)
        {
            if (valstr.Contains("|"))
            {
                valstr = valstr.Replace( "|", "¬" );
            }
            return valstr;
        }

        public static string GLSDecode(string valstr)
        {
            if (valstr.Contains("¬"))
            {
                valstr = valstr.Replace("¬", "|");
            }
            return valstr;
        }
        public static Byte[] FromStringToByte(String str)
        {
            // Every non-ASCII character goes out as '?' (ASCII), except the '¬' written by
            // GLSEncode, which goes out as 0xAC as FromByteToString reads it.
            byte[] bytes = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                bytes[i] = str[i] == '¬' ? (byte)0xAC : str[i] < 0x80 ? (byte)str[i] : (byte)'?';
            }
            return bytes;
        }

        public static String FromByteToString(Byte[] InputBuffer, int length)
        {
            // ASCII decoding gives one char per byte, so index i in cha matches byte i, and bytes
            // of 0x80 or above come back as '?'. The loop restores each 0xAC as '¬'. length must
            // not exceed the buffer's length.
            char[] cha = System.Text.Encoding.ASCII.GetString(InputBuffer, 0, length).ToCharArray();
            for(int i=0;i<length;i++)
            {
                if( InputBuffer[i]==0xAC )
                {
                    cha[i]='¬';
                }
            }
            return new string(cha);
        }
        
        public static Dictionary<string, string> FillPropSetFromString(string input)
        {
            
            Dictionary<string, string> PropertySet = new Dictionary<string, string>();
            
            string instr = input;

            // Input that lacks either marker yields an empty dictionary, with no error.
            if (instr.StartsWith(GLSStart) && instr.EndsWith(GLSEnd))
            {
                instr = instr.Remove(0, GLSStart.Length);
                instr = instr.Remove(instr.Length - GLSEnd.Length, GLSEnd.Length);

                // The '|' after the last pair leaves an empty final piece, which the ':' check
                // skips.
                string[] TagStrings = instr.Split('|');

                foreach (string tagstr in TagStrings)
                {
                    if (tagstr.Contains(":"))
                    {
                        char[] delim = { ':' };
                        // Splitting into at most two parts keeps any further ':' inside the value,
                        // so "T545:12:30" gives key T545 and value "12:30". A repeated key makes
                        // Add throw.
                        string[] fieldstr = tagstr.Split(delim, 2);

                        if (fieldstr[0] == "T8903")
                        {
                            string ctxt = GLSDecode(fieldstr[1]);
                            PropertySet.Add(fieldstr[0], ctxt);
                        }
                        else
                        {
                            PropertySet.Add(fieldstr[0], fieldstr[1]);
                        }
                    }

                }
            }
            return PropertySet;
        }

        public static string ConstructParcelNo(string custno, int shipmentcount)
        {
            // Only the length is checked here, and a non-digit character makes int.Parse throw a
            // FormatException below.
            if (custno.Length != 8)
            {
                throw new Exception("Customer number must be 8 digits wide!");
            }
            if (shipmentcount > 99999)
            {
                throw new Exception("Shipment count must be at most 5 digits wide!");
            }
            int i;


            //GLS-algorithme: Multipliceer het klantnummer, gevolgd door het zendingnummer (klantnummer 8 pos, pakketnummer 5 pos. 3x 1111)
            //sommeer de getallen die tijdens deze vermenigvuldiging ontstaan
            //en neem het eerste getal aan de rechterkant van de som
            //bepaal het verschil met tien, 10-3=7 dit wordt de checkcijfer.


            int[] weights = { 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3 };
            int[] fullparcelno = new int[14];
            for (i = 0; i < 8; i++)
            {
                fullparcelno[i] = int.Parse(custno.Substring(i, 1));
            }
            string shpcnt;
            // Pads to five digits, so 42 becomes "00042".
            shpcnt = shipmentcount.ToString("00000");

            for (i = 0; i < 5; i++)
            {
                fullparcelno[i + 8] = int.Parse(shpcnt.Substring(i, 1));
            }

            int sum = 0;
            for (i = 0; i < 13; i++)
            {
                sum = sum + (fullparcelno[i] * weights[i]);
            }

            // Example: "12345678" with count 1 gives the digits 1,2,3,4,5,6,7,8,0,0,0,0,1 and the
            // weighted sum 71, so the check digit is 10-1 = 9 and the result is "12345678000019".
            // The outer % 10 turns a sum ending in 0 into check digit 0 instead of 10.
            int checkDigit = (10 - (sum % 10)) % 10;
            fullparcelno[13] = checkDigit;

            StringBuilder sb = new StringBuilder();
            for (i = 0; i < 14; i++)
            {
                sb.Append(fullparcelno[i].ToString());
            }

            return sb.ToString();
        }
       
    }
}
