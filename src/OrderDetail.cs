/*
 * Holds one line of an order: the item name, unit price, quantity and line amount.
 * Order.ToPrintString prints the price and cash strings as given, adds up Amount, and parses Cash
 * as a float for the subtotal.
 */
namespace ZenmeZa
{
    public class OrderDetail
    {
        string m_goodname;
        string m_price;
        int m_amount;
        string m_cash;
        public string GoodName
        {
            set
            {
                m_goodname = value;
            }
            get
            {
                return m_goodname;
            }
        }
        public string Price
        {
            set
            {
                m_price = value;
            }
            get
            {
                return m_price;
            }
        }
        public int Amount
        {
            get
            {
                return m_amount;
            }
            set
            {
                m_amount = value;
            }
        }
        public string Cash
        {
            get
            {
                return m_cash;
            }
            set
            {
                m_cash = value;
            }
        }
        /// <summary>
        /// No checks are made here. A Cash value that does not parse only fails later, when the
        /// receipt is built.
        /// </summary>
        public OrderDetail(string goodName, string price, int amount, string cash)
        {
            this.GoodName = goodName;
            this.Price = price;
            this.Amount = amount;
            this.Cash = cash;
        }
    }
}
