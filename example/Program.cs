/*
 * Builds a sample order with two item groups, writes its receipt text to the console, then sends
 * it to the printer. The groups are split by calling NewKind between AddOrderDetail calls.
 * PrintSet is static, so its header and footer are set before Print is called.
 */
using System;
using ZenmeZa;

namespace ZenmeZa.Example
{
    /// <summary>
    /// Fills an order with two groups, writes its receipt text and prints it on the default printer.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Order order = new Order();
            order.ID = "20261213001";
            order.ShopName = "小王面馆";
            order.CustomerName = "张三";
            order.Telphone = "13800000000";
            order.CreateTime = "2026-12-13 12:00";
            order.DeliverTime = "2026-12-13 12:30";
            order.DiscountMsg = "无";
            order.PayMode = "现金";
            order.Address = "北京市海淀区中关村大街1号";
            order.Content = "少辣";
            order.AddOrderDetail(new OrderDetail("牛肉面", "12.00", 2, "24.00"));
            order.AddOrderDetail(new OrderDetail("Tea", "3.50", 1, "3.50"));
            order.NewKind();
            order.AddOrderDetail(new OrderDetail("饺子", "15.00", 1, "15.00"));
            // TotalCash is printed as given rather than summed from the items, so it must be kept
            // equal to 24.00 + 3.50 + 15.00 by hand.
            order.TotalCash = 42.5f;

            // The header becomes the first line of the printed page and the footer the last.
            PrintSet.PrintHeader = "小王面馆";
            PrintSet.PrintFooter = "谢谢惠顾";
            Console.Write(order.ToPrintString());
            order.Print(30, 18, 9);
        }
    }
}
