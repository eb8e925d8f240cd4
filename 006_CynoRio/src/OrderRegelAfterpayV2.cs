/*
 * Holds one order line (article id, description, quantity, unit price and VAT category), which the
 * clients copy field by field into the service's own line objects for partial captures and invoice
 * refunds.
 */
using System;

namespace CynoRio
{
    public class OrderRegelAfterpayV2 : IOrderRegelAfterpayV2
    {
        private string articleID;

        public string ArticleID
        {
            get { return articleID; }
            set { articleID = value; }
        }
        private int quantity;

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        private string articleDescription;

        public string ArticleDescription
        {
            get { return articleDescription; }
            set { articleDescription = value; }
        }
        private int unitprice;

        public int UnitPrice
        {
            get { return unitprice; }
            set { unitprice = value; }
        }


        ///"Tip" belangrijk: gebruik NUllable int voor de propertie en schrijf setvatcategorytoNull wat deze definieert 
        private Nullable<int> vatcategory = null;
        /// <summary>
        /// Returns 4 while no category has been set, or after SetVatCategoryToNULL. Any value
        /// assigned through the setter is returned as is, including 0.
        /// </summary>
        public int VatCategory
        {
            get
            {
                if (vatcategory.HasValue)
                    return (int)vatcategory;
                else
                
                return 4; 
            }
            set
            {
                vatcategory = value;
            }

        }
        /// <summary>
        /// The setter takes a plain int and can never store null, so this is the only way back to
        /// the default of 4.
        /// </summary>
        public void SetVatCategoryToNULL()
        {
            vatcategory = null;
        }
    }
}
