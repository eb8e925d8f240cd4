/*
 * Gives COM callers a keyed collection of addresses backed by a CynoRio.LabelAddresses object.
 * Init clears it, and AddLabelAddress stores a wrapper's inner address under a key the caller
 * chooses.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("DFA0CC3D-CD9F-43FE-8047-DF2C79E8AD30")]
    public interface ILabelAddresses
    {
        [DispId(1)]
        void Init();

        [DispId(2)]
        bool AddLabelAddress(string key, ILabelAddress address);
    };

    [Guid("3A8373F1-B2F6-4280-8303-4FB3E2A9B02E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelAddresses")]
    [ComVisible(true)]
    public class LabelAddresses : ILabelAddresses
    {
        internal CynoRio.LabelAddresses _LabelAddresses;

        public LabelAddresses()
        {
            _LabelAddresses = new CynoRio.LabelAddresses();
        }

        public void Init()
        {
            _LabelAddresses.Clear();
        }

        public bool AddLabelAddress(string key, ILabelAddress address)
        {
            // The cast requires a LabelAddress from this library, because any other ILabelAddress
            // implementation throws InvalidCastException. The method returns true whenever Add
            // returns.
            _LabelAddresses.Add(key, ((LabelAddress)address)._LabelAddress);
            return true;
        }
    }
}
