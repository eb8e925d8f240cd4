/*
 * Declares, as plain string and int members, a contract for creating labels and orders, changing
 * orders, setting a shipping address and reading labels back.
 */
namespace CyvaZo
{
    /// <summary>
    /// The members of CyvaZo that NAV calls.
    /// </summary>
    public interface ICyvaZo
    {
        string GetSpecificLabel(int welke);

        int GetMaxLabels();

        /// <summary>
        /// Connection details (url, webshop id, password) come in on each call rather than being
        /// held by the interface.
        /// </summary>
        string CreateLabel(string url, int webshopid, string password, string orderReference, string folder, int targetWebshop);

        string CreateOrder(string url, int webshopid, string password, string orderReferenceTMP, int targetWebshop, string email);

        void SetShippingAddress(string country, string street, string housenumber, string addition, string zipcode, string city,
            string customerName, string phoneNo, string externalOrder, string company);

        void ChangeOrder(string url, int webshopid, string password, string orderReference, int targetWebshop, string customerName);
    }
}
