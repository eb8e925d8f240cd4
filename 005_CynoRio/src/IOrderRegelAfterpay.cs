namespace CynoRio
{
    /// <summary>
    /// Interface wholesale taken from OrderRegelAfterpay object (used internally by VelreVel when refunding.
    /// </summary>
    public interface IOrderRegelAfterpay
    {
        // Methods
        void SetStukprijsExclBtwToNULL();
        /// <summary>
        /// These two calls are the only way back to unset; the matching int getters then report 0,
        /// not null.
        /// </summary>
        void SetBtwCategorieToNULL();

        // Properties
        string Artikel_id { get; set; }
        int Aantal { get; set; }
        string Omschrijving { get; set; }
        int Stukprijs_incl_btw { get; set; }
        int Stukprijs_excl_btw { get; set; }
        int Bedrag_incl_btw { get; set; }
        int Bedrag_excl_btw { get; set; }
        int Bedrag_btw { get; set; }
        int Btw_categorie { get; set; }
    }
}
