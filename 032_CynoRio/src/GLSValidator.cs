/*
 * Checks a key/value record against a fixed table of tag rules, which each instance loads into a
 * dictionary keyed by tag. ValidateCollection runs Validate on each pair in key order and stops at
 * the first failure. It then checks that every mandatory tag is present. Validate applies a length
 * limit, a digits-only rule for type "N", or one of three named formats. Tags not in the table
 * pass without checks. The reason for a false result is left in LastErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CynoRio
{
    class GLSValidator
    {
        /// <summary>
        /// Neither Validate nor ValidateCollection clears this on success, so read it only after a
        /// false result.
        /// </summary>
        private string lastErrorMessage;

        public string LastErrorMessage
        {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }

        /// <summary>
        /// One rule row. type "N" triggers the digits-only check and any other type gets none. A
        /// positive maxlen is a length limit, and a negative one means formatstring names a special
        /// format instead.
        /// </summary>
        public class values
        {
            public string tag ;
            public string type ;
            public int maxlen ;
            public string formatstring ;
            public bool mandatory ;
            public string description;

            public values(string tg, string tp, int ml, string fs, bool md, string dc)
            {
                tag = tg;
                type = tp;
                maxlen = ml;
                formatstring = fs;
                mandatory = md;
                description = dc;
            }

        }   

        /// <summary>
        /// Each tag must appear only once, because the constructor's Add throws on a duplicate. The
        /// rows with maxlen -1 (T530, T545, T620) get no length check and are checked by format
        /// instead. T8903, the tag the convertor encodes, has no row, so any value passes for it.
        /// </summary>
        private values[] ar = { 
                                new values("T021", "C", 25, "", false, "Printer Template" ),
                                new values("T050", "C", 20,"",false,"Software Name"),
                                new values("T051", "C", 20, "",false,"Version of the Software" ),
                                new values("T090", "C", 20,"",false,"Parameter according to function" ),
                                new values("T100", "C", 3, "",true,"Inbound Country Code"),
                                new values("T200", "C", 3, "",false,"Express Service Flag"),
                                new values("T201", "C", 3, "",false,"Express Service Flag" ),
                                new values("T203", "C", 1, "",false,"Always fixed as C for Cash"),
                                new values("T204", "C", 1, "",false,"Always T for express"),
                                new values("T206", "C", 3, "",false,"Product short description (EP,BP,EBP)"),
                                new values("T207", "C", 2, "",false,"Barcode article flag express service"),
                                new values("T330", "C", 10, "",true,"Receiver Zip Code" ),
                                new values("T400", "N", 12, "",false,"GLS Parcel number 11 digit + 1 checkdigit"),
                                new values("T530", "C", -1, "2,1",true,"Parcel weight, decimal with divider comma"),
                                new values("T545", "C", -1, "dd.mm.yyyy",false, "Date of shipping in format dd.mm.yyyy" ),
                                new values("T620", "C", -1, "parcelno",false,"Domestic parcel number NL" ),
                                new values("T750", "C", 50, "",false,"Service Type 1 Text" ),
                                new values("T751", "C", 50, "",false, "Service Type 1 Value" ),
                                new values("T752", "C", 50, "",false,"Text on label + Phone number"),
                                new values("T758", "C", 50, "",false,"Receiver phone number" ),
                                new values("T759", "C", 50, "",false,"Receiver contact person"),
                                new values("T800", "C", 15, "",true,"Description of sender address"),
                                new values("T805", "N", 8, "",true,"Customer number of GLS"),
                                new values("T810", "C", 50, "",true,"Sender Name 1" ),
                                new values("T811", "C", 50, "", false, "Sender Name 2"),
                                new values("T820", "C", 50, "",true,"Sender Street"),
                                new values("T821", "C", 2, "",true,"Sender Country indicator"),
                                new values("T822", "C", 10, "",true,"Sender Zip Code"),
                                new values("T823", "C", 50, "",true,"Sender City" ),
                                new values("T853", "C", 25, "",true, "Labeling of the ID number" ),
                                new values("T854", "C", 10, "",true,"Customer Reference"),
                                new values("T860", "C", 30, "",true,"Receiver Name 1" ),
                                new values("T861", "C", 30, "", false, "Receiver Name 2"  ),
                                new values("T862", "C", 30, "", false, "Receiver Name 3"),
                                new values("T863", "C", 30, "",true, "Receiver Street" ),
                                new values("T864", "C", 30, "",true, "Receiver City"),
                                new values("T882", "C", 8, "", false, "House Number"),
                                new values("T922", "C", 50, "", false, "Infotext" ),
                                new values("T923", "C", 50, "", false, "Infotext" ),
                                new values("T8700", "C", 6, "",true,"Location code of the inbound GLS Deport (NL3500)"),
                                new values("T8701", "C", 20, "", false, "Consolidation reference" ),
                                new values("T8904", "N", 3, "", false, "Parcel Sequence" ),
                                new values("T8905", "N", 3, "", false, "Parcel Quantity" ),
                                new values("T8914", "C", 10, "",true,"ContactID fixed value of 5280000000"),
                                  new values("T8915", "C", 10, "",true,"SAP Number")
                              };

        /// <summary>
        /// Built from ar for each instance, so each validator has its own lookup.
        /// </summary>
        private Dictionary<string, values> DictData = new Dictionary<string,values>();

        public GLSValidator()
        {
            foreach (values val in ar)
            {
                DictData.Add(val.tag, val);
            }


        }

        /// <summary>
        /// A null inputCol throws at OrderBy. If a pair fails and a mandatory tag is also missing,
        /// the missing-tag message replaces the pair's message, because the second loop runs after
        /// the break. Example: T530 "1.5" fails and T100 is absent, so the result is false and the
        /// message names T100.
        /// </summary>
        public bool ValidateCollection(Dictionary<string, string> inputCol)
        { 
            bool res=true;
            foreach (KeyValuePair<string, string> keyval in inputCol.OrderBy(keyval => keyval.Key).Select(keyval => new KeyValuePair<string, string>(keyval.Key, keyval.Value)))
	        {
                if (!Validate(keyval.Key, keyval.Value))
                {
                    res = false;
                    break;
                }
	        }
            // The Select builds a copy of each mandatory row, and only its tag is read.
            foreach (var val in DictData.Where(val => val.Value.mandatory).OrderBy(val => val.Key).Select(val => new values(val.Value.tag, val.Value.type, val.Value.maxlen, val.Value.formatstring, val.Value.mandatory, val.Value.description)))
            {
                // A missing required tag makes the result false; when several are missing, the last
                // one alphabetically is reported.
                if( !inputCol.ContainsKey( val.tag ))
                {
                    res = false;
                    lastErrorMessage = String.Format("Required tag {0} is missing.", val.tag);
                }
            }
            return res;
        }

        /// <summary>
        /// The checks run in order: length, then digits, then format, and the first that fails
        /// returns false with its message. A null value throws at value.Length for a known tag.
        /// </summary>
        public bool Validate(string key, string value)
        {
            if (DictData.Keys.Contains(key))
            {
                values val = DictData[key];
                // Only positive maxlen values limit length, so a -1 row skips this check.
                if (val.maxlen > 0 && value.Length > val.maxlen)
                {
                    lastErrorMessage = String.Format("{0}:{1} => The lengh is greater than {2}", key, value, val.maxlen);
                    return false;
                }
                if (val.type == "N")
                {
                    // The + requires at least one digit, so an empty value fails for "N" tags. In
                    // .NET, \d also matches non-ASCII decimal digits.
                    string pattern = @"^\d+$";
                    Regex rx = new Regex( pattern );
                   
                    if( !rx.Match(value).Success )
                    {
                        lastErrorMessage = String.Format("{0}:{1} => The value should be nummeric", key, value);
                        return false;                        
                    }

                }

                if (val.maxlen < 0)
                {
                    if (val.formatstring == "2,1")
                    {
                        // The value needs at least two digits in total: "1,5" and "15" match,
                        // while "5" and "1.5" do not.
                        string pattern = @"^\d+,?\d+$";
                        Regex rx = new Regex(pattern);
                        if (!rx.Match(value).Success)
                        {
                            lastErrorMessage = String.Format("{0}:{1} => the value may only contain numbers and a comma as decimal seperator", key, value);
                            return false;
                        }
                    }
                    if (val.formatstring == "dd.mm.yyyy")
                    {
                        // Only the shape is checked, so "99.99.0000" matches.
                        string pattern = @"^\d{2}\.\d{2}\.\d{4}$";
                        Regex rx = new Regex(pattern);
                        if (!rx.Match(value).Success)
                        {
                            lastErrorMessage = String.Format("{0}:{1} => the value must be of the format dd.mm.yyyy", key, value);
                            return false;
                        }
                    }
                    if (val.formatstring == "parcelno")
                    {
                        // Only the length is checked, not the digits or the check digit.
                        // ConstructParcelNo always returns 14 characters.
                        if (value.Length != 14)
                        {
                            lastErrorMessage = String.Format("{0}:{1} => A parcelnumber should always have 14 digits", key, value);
                            return false;
                        }
                    }
                }

            }
            return true;
        }

    }
}
