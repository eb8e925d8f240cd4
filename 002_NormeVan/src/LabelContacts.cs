/*
 * Gives COM callers a keyed collection of contacts backed by a CynoRio.LabelContacts object. Init
 * clears it, and AddLabelContact stores a contact's inner object under the given key.
 */
using System;
using System.Runtime.InteropServices;

namespace NormeVan
{
    [ComVisible(true)]
    [Guid("3EB668A7-4A73-4634-890C-30B472B67AE6")]
    public interface ILabelContacts
    {
        [DispId(1)]
        void Init();

        [DispId(2)]
        bool AddLabelContact(string key, ILabelContact contact);
    };

    [Guid("4A3C78CE-359F-46FA-8B78-073605EA9481")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("NormeVan.LabelContacts")]
    [ComVisible(true)]
    public class LabelContacts : ILabelContacts
    {
        internal CynoRio.LabelContacts _LabelContacts;

        public LabelContacts()
        {
            _LabelContacts = new CynoRio.LabelContacts();
        }

        public void Init()
        {
            _LabelContacts.Clear();
        }

        public bool AddLabelContact(string key, ILabelContact contact)
        {
            // Only a LabelContact from this library passes the cast. The method returns true
            // whenever Add returns without throwing.
            _LabelContacts.Add(key, ((LabelContact)contact)._LabelContact);
            return true;
        }
    }
}
