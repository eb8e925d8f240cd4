/*
 * Wraps a CynoRio.LabelContact for COM callers and passes each of its four string properties
 * straight through to the inner object. Filled-in contacts go to LabelRequest.AddLabelContact or
 * LabelContacts.AddLabelContact, which unwrap them by casting back to this class.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("D8301BB4-CA56-446C-B516-651E83F9F4AE")]
    public interface ILabelContact
    {
        [DispId(1)]
        string ContactType { get; set; }

        [DispId(2)]
        string Email { get; set; }

        [DispId(3)]
        string SMSNr { get; set; }

        [DispId(4)]
        string Telnr { get; set; }
    };

    [Guid("E19A6922-0178-492B-BFE7-6D6DC4F7E9B9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelContact")]
    [ComVisible(true)]
    public class LabelContact : ILabelContact
    {
        /// <summary>
        /// This field is internal and writable so that the add methods can pass it on and
        /// GetLabelContactAt can swap in the contact the request returns.
        /// </summary>
        internal CynoRio.LabelContact _LabelContact;
        /// <summary>
        /// Each wrapper begins with its own new inner contact, shared with nothing until it is
        /// added somewhere.
        /// </summary>
        public LabelContact()
        {
            _LabelContact = new CynoRio.LabelContact();
        }

        public string ContactType
        {
            get
            {
                return _LabelContact.ContactType;
            }

            set
            {
                _LabelContact.ContactType = value;
            }
        }

        public string Email
        {
            get
            {
                return _LabelContact.Email;
            }

            set
            {
                _LabelContact.Email = value;
            }
        }

        public string SMSNr
        {
            get
            {
                return _LabelContact.SMSNr;
            }

            set
            {
                _LabelContact.SMSNr = value;
            }
        }

        public string Telnr
        {
            get
            {
                return _LabelContact.Telnr;
            }

            set
            {
                _LabelContact.Telnr = value;
            }
        }
    }
}
