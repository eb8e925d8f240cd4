/*
 * Gives COM callers an unkeyed list of product options backed by a CynoRio.LabelProductOptions
 * object. Init clears it, and AddProductOption appends an option's inner object.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("958DEE43-6283-47A8-B15D-B3FEF5D8D145")]
    public interface ILabelProductOptions
    {
        [DispId(1)]
        void Init();
        [DispId(2)]
        bool AddProductOption(ILabelProductOption option);
    };

    [Guid("B154EA55-3E15-4310-952E-C223E6D15D5D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelProductOptions")]
    [ComVisible(true)]
    public class LabelProductOptions: ILabelProductOptions
    {
        internal CynoRio.LabelProductOptions _LabelProductOptions;
        public LabelProductOptions()
        {
            _LabelProductOptions = new CynoRio.LabelProductOptions();
        }

        public void Init()
        {
            _LabelProductOptions.Clear();
        }

        public bool AddProductOption(ILabelProductOption option)
        {
            // Unlike the address and contact collections, this one takes no key. The argument must
            // be a LabelProductOption from this library, and the method returns true whenever Add
            // returns.
            _LabelProductOptions.Add(((LabelProductOption)option)._LabelProductOption);
            return true;
        }
    };
}
