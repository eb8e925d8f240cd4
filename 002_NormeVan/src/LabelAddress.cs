/*
 * Wraps a CynoRio.LabelAddress for COM callers and forwards every get and set of its twelve string
 * properties to the inner object, with no checks, conversion or local storage. A caller fills one
 * in and passes it to LabelRequest.AddLabelAddress or LabelAddresses.AddLabelAddress, and both
 * cast the interface back to this class to take the inner object. LabelRequest.GetLabelAddressAt
 * builds a new wrapper and swaps its inner object for the one the request returns.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    /// <summary>
    /// This is a dual COM interface, since it has no InterfaceType attribute, and DispIds 1 to 12
    /// fix the dispatch id of each property for late-bound callers.
    /// </summary>
    [ComVisible(true)]
    [Guid("4092DFFB-F76D-4235-8387-D37D27AE5E8E")]
    public interface ILabelAddress
    {
        [DispId(1)]
        string AddressType { get; set; }

        [DispId(2)]
        string City { get; set; }

        [DispId(3)]
        string Name { get; set; }

        [DispId(4)]
        string CompanyName { get; set; }

        [DispId(5)]
        string CountryCode { get; set; }

        [DispId(6)]
        string Street { get; set; }

        [DispId(7)]
        string HouseNo { get; set; }

        [DispId(8)]
        string HouseNoExt { get; set; }

        [DispId(9)]
        string StreetHouseNrExt { get; set; }

        [DispId(10)]
        string Email { get; set; }

        [DispId(11)]
        string ZipCode { get; set; }

        [DispId(12)]
        string FirstName { get; set; }
    };

    /// <summary>
    /// With ClassInterfaceType.None, COM callers reach the properties only through ILabelAddress,
    /// and the ProgId is the name they create the object by.
    /// </summary>
    [Guid("4447ECE3-FEB9-480D-9A89-406BA10F1CD7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelAddress")]
    [ComVisible(true)]
    public class LabelAddress : ILabelAddress
    {
        /// <summary>
        /// This field is internal so that other wrappers can read it after a cast. It can also be
        /// replaced after construction, because GetLabelAddressAt overwrites it with the object the
        /// request holds.
        /// </summary>
        internal CynoRio.LabelAddress _LabelAddress;
        /// <summary>
        /// Each wrapper starts with its own new inner object, so setting properties here affects no
        /// request or collection until the wrapper is added to one.
        /// </summary>
        public LabelAddress()
        {
            _LabelAddress = new CynoRio.LabelAddress();
        }

        public string AddressType
        {
            get
            {
                return _LabelAddress.AddressType;
            }

            set
            {
                _LabelAddress.AddressType = value;
            }
        }

        public string City
        {
            get
            {
                return _LabelAddress.City;
            }

            set
            {
                _LabelAddress.City = value;
            }
        }

        public string Name
        {
            get
            {
                return _LabelAddress.Name;
            }

            set
            {
                _LabelAddress.Name = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return _LabelAddress.CompanyName;
            }

            set
            {
                _LabelAddress.CompanyName = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return _LabelAddress.CountryCode;
            }

            set
            {
                _LabelAddress.CountryCode = value;
            }
        }

        public string Street
        {
            get
            {
                return _LabelAddress.Street;
            }

            set
            {
                _LabelAddress.Street = value;
            }
        }

        public string HouseNo
        {
            get
            {
                return _LabelAddress.HouseNo;
            }

            set
            {
                _LabelAddress.HouseNo = value;
            }
        }

        public string HouseNoExt
        {
            get
            {
                return _LabelAddress.HouseNoExt;
            }

            set
            {
                _LabelAddress.HouseNoExt = value;
            }
        }

        /// <summary>
        /// StreetHouseNrExt is stored on its own. The wrapper neither builds it from Street,
        /// HouseNo and HouseNoExt nor keeps those values in step with it.
        /// </summary>
        public string StreetHouseNrExt
        {
            get
            {
                return _LabelAddress.StreetHouseNrExt;
            }

            set
            {
                _LabelAddress.StreetHouseNrExt = value;
            }
        }

        public string Email
        {
            get
            {
                return _LabelAddress.Email;
            }

            set
            {
                _LabelAddress.Email = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return _LabelAddress.ZipCode;
            }

            set
            {
                _LabelAddress.ZipCode = value;
            }
        }

        public string FirstName
        {
            get
            {
                return _LabelAddress.FirstName;
            }

            set
            {
                _LabelAddress.FirstName = value;
            }
        }
    }
}
