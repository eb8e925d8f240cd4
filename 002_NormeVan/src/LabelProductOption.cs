/*
 * Wraps a CynoRio.LabelProductOption, a pair of string values named Characteristic and Option, and
 * forwards reads and writes to the inner object. LabelRequest.AddLabelProductOption and
 * LabelProductOptions.AddProductOption take the inner object out of this wrapper and pass it on.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("0DE7DF6E-D446-4677-9CB7-C2851FC485B1")]
    public interface ILabelProductOption
    {
        [DispId(1)]
        string Characteristic { get; set; }

        [DispId(2)]
        string Option { get; set; }
    };

    [Guid("45DE7DCB-B7AA-4DAA-A615-B0A92DC83ED2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelProductOption")]
    [ComVisible(true)]
    public class LabelProductOption : ILabelProductOption
    {
        /// <summary>
        /// This field is internal so that the add methods in this assembly can hand it to the
        /// CynoRio side.
        /// </summary>
        internal CynoRio.LabelProductOption _LabelProductOption;
        public LabelProductOption()
        {
            _LabelProductOption = new CynoRio.LabelProductOption();
        }

        public string Characteristic
        {
            get
            {
                return _LabelProductOption.Characteristic;
            }

            set
            {
                _LabelProductOption.Characteristic = value;
            }
        }

        public string Option
        {
            get
            {
                return _LabelProductOption.Option;
            }

            set
            {
                _LabelProductOption.Option = value;
            }
        }
    }
}
