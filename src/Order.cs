/*
 * Holds one order's header fields and its purchased items, arranged in groups, and turns them into
 * a plain-text receipt. A caller sets the properties, fills Items with NewKind and AddOrderDetail,
 * then calls Print. Print stores the line width first and then calls ToPrintString, because that
 * width sets where subtotals and the total are aligned. The finished text goes to PrintLib, which
 * sends it to the default printer.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZenmeZa
{
    public class Order
    {
        string m_ShopName;
        string m_CustomerName;
        string m_Telphone;
        string m_Email;
        string m_CreateTime;
        string m_PayMode;
        string m_Address;
        string m_Content;
        string m_ID;
        string m_DeliverTime;
        string m_DiscountMsg;
        float m_TotalCash;
        /// <summary>
        /// Repeated to draw the separator rows under the column header and after each group.
        /// </summary>
        private char SplitChar = '*';
        /// <summary>
        /// Target width of a receipt row in characters. Print overwrites it before the text is
        /// built.
        /// </summary>
        public int LineSize = 30;

        /// <summary>
        /// 分组
        /// </summary>
        public List<List<OrderDetail>> Items = new List<List<OrderDetail>>();
        public string ShopName
        {
            get
            {
                return m_ShopName;
            }

            set
            {
                m_ShopName = value;
            }
        }


        public string CustomerName
        {
            get
            {
                return m_CustomerName;
            }
            set
            {
                m_CustomerName = value;
            }
        }

        public string Telphone
        {
            get
            {
                return m_Telphone;
            }
            set
            {
                m_Telphone = value;
            }
        }

        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                m_Email = value;
            }
        }

        public string CreateTime
        {
            get
            {
                return m_CreateTime;
            }
            set
            {
                m_CreateTime = value;
            }
        }

        public string PayMode
        {
            get
            {
                return m_PayMode;
            }
            set
            {
                m_PayMode = value;
            }
        }

        public string Address
        {
            get
            {
                return m_Address;
            }
            set
            {
                m_Address = value;
            }
        }

        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                m_Content = value;
            }
        }

        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public string DeliverTime
        {
            get
            {
                return m_DeliverTime;
            }
            set
            {
                m_DeliverTime = value;
            }
        }

        public string DiscountMsg
        {
            get
            {
                return m_DiscountMsg;
            }
            set
            {
                m_DiscountMsg = value;
            }
        }

        public float TotalCash
        {
            get
            {
                return m_TotalCash;
            }
            set
            {
                m_TotalCash = value;
            }
        }

        /// <summary>
        /// If there are no groups yet, the first group is created here, so a caller never has to
        /// call NewKind before the first item. The method returns true in every case.
        /// </summary>
        public bool AddOrderDetail(OrderDetail detail)
        {
            if (Items.Count < 1)
            {
                Items.Add(new List<OrderDetail>());
            }
            Items[Items.Count - 1].Add(detail);
            return true;
        }
        /// <summary>
        /// Starts an empty group, so later AddOrderDetail calls land in it. A group that stays
        /// empty is skipped when printing.
        /// </summary>
        public void NewKind()
        {
            Items.Add(new List<OrderDetail>());
        }
        /// <summary>
        /// Writes the header fields one per row, then the column titles and a separator. Each
        /// non-empty group follows, with two rows per item, its subtotal and a separator. The
        /// TotalCash row comes last.
        /// </summary>
        public string ToPrintString()
        {
            try
            {
                int totalnum = 0;
                float subtotal = 0;
                StringBuilder sb = new StringBuilder(500);
                sb.Append("订单编号:" + ID + "\r\n");
                sb.Append("商铺名称:" + ShopName + "\r\n");
                sb.Append("收货人名:" + CustomerName + "\r\n");
                sb.Append("电话号码:" + Telphone + "\r\n");
                sb.Append("下单时间:" + CreateTime + "\r\n");
                sb.Append("收货时间:" + DeliverTime + "\r\n");
                sb.Append("优惠说明:" + DiscountMsg + "\r\n");
                sb.Append("支付方式:" + PayMode + "\r\n");
                sb.Append("详细地址:" + Address + "\r\n");
                sb.Append("备    注:" + Content + "\r\n");
                sb.Append(" \r\n");
                sb.Append(" 商品 \t 单价 \t 数量 \t 金额 \r\n");
                // The result is 29 copies of SplitChar, the same as the row drawn at the end of
                // each group.
                sb.Append(SplitChar.ToString().PadLeft(29, this.SplitChar) + "\r\n");
                float totalsubtotal = 0;
                for (int j = 0; j < Items.Count; j++)
                {

                    List<OrderDetail> detail = Items[j];
                    // Empty groups, for example one left by a NewKind with nothing added after it,
                    // produce no rows and no subtotal.
                    if (detail.Count >= 1)
                    {
                        subtotal = 0;
                        for (int i = 0; i < detail.Count; i++)
                        {
                            totalnum += detail[i].Amount;
                            // Cash must parse as a float. A value that does not parse throws, and
                            // the catch below turns that into an empty receipt.
                            subtotal += float.Parse(detail[i].Cash);
                            sb.Append(detail[i].GoodName.PadRight(12, ' ') + "\r\n");
                            // The price is padded to 12, the amount to 3 and the cash to 5,
                            // separated by tabs to line up under the column titles.
                            sb.Append(detail[i].Price.PadLeft(12, ' ') + "\t" + detail[i].Amount.ToString().PadLeft(3, ' ') + "\t" + detail[i].Cash.PadLeft(5,' ') + "\r\n");
                        }
                        // Example with LineSize 30 and subtotal 12.5: "12.5" has 4 characters, so
                        // the label is padded to 30-4-4=22 characters and "12.50" is appended.
                        sb.Append("小计:    ".PadRight(LineSize - subtotal.ToString("#0.0").Length - 4, ' ') + subtotal.ToString("#0.00") + "\r\n");
                        sb.Append("".PadLeft(29, this.SplitChar) + "\r\n");
                        totalsubtotal += subtotal;
                    }
                }
                // The printed total is the TotalCash property, not the sum of the group subtotals
                // computed above.
                sb.Append("  合计: ".PadLeft(LineSize - TotalCash.ToString("#0.0").Length - 4, ' ') + TotalCash.ToString("#0.00") + "\r\n");
                return sb.ToString();
            }
            catch
            {
                // Any exception while building the text, such as a null GoodName or an unparseable
                // Cash, results in an empty string.
                return "";
            }
        }
        public string ToPrintString_v0()
        {
            string sb = "";
            return sb;
        }
        /// <summary>
        /// HeaderSize and FontSize are passed to PrintLib as the font sizes for the header and the
        /// body. The method returns 0 whatever PrintLib.Print reports.
        /// </summary>
        public int Print(int lineSize, float HeaderSize, float FontSize)
        {
            PrintLib printLib = new PrintLib();
            printLib.headerSize = HeaderSize;
            printLib.bodySize = FontSize;
            // This must be set before ToPrintString runs, because that method's padding reads
            // LineSize.
            LineSize = lineSize;
            printLib.Print(this.ToPrintString(), LineSize);
            return 0;
        }
    }
}
