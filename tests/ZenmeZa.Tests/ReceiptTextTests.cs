/*
 * Checks the exact text that ToPrintString builds, without printing anything. One test covers the
 * field lines, the item rows, the per-group subtotals and the total. One covers how empty groups
 * and the caller's TotalCash are handled. One shows that a bad item makes the whole receipt an
 * empty string.
 */
using System.Linq;
using Xunit;

namespace ZenmeZa.Tests
{
    public class ReceiptTextTests
    {
        /// <summary>
        /// The text ends with CRLF, so splitting leaves a final empty element. That is why the
        /// expected arrays end with "" and the total sits at Length - 2.
        /// </summary>
        static string[] Lines(Order order)
        {
            return order.ToPrintString().Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
        }

        [Fact]
        public void ReceiptListsHeaderItemsSubtotalsAndTotal()
        {
            Order order = new Order();
            order.ID = "A001";
            order.ShopName = "小王面馆";
            order.CustomerName = "张三";
            order.Telphone = "13800000000";
            order.CreateTime = "2026-12-13 12:00";
            order.DeliverTime = "2026-12-13 12:30";
            order.DiscountMsg = "无";
            order.PayMode = "现金";
            order.Address = "中关村1号";
            order.Content = "少辣";
            order.AddOrderDetail(new OrderDetail("牛肉面", "12.00", 2, "24.00"));
            order.NewKind();
            order.AddOrderDetail(new OrderDetail("Tea", "3.50", 1, "3.50"));
            order.TotalCash = 27.5f;

            // After the fields come a blank line, the column header and a row of asterisks. Each
            // group then lists a name line and a price line per item, followed by a subtotal and
            // another asterisk row. Amounts are right-aligned, so " 3.50" lines up with "24.00".
            Assert.Equal(new string[] {
                "订单编号:A001",
                "商铺名称:小王面馆",
                "收货人名:张三",
                "电话号码:13800000000",
                "下单时间:2026-12-13 12:00",
                "收货时间:2026-12-13 12:30",
                "优惠说明:无",
                "支付方式:现金",
                "详细地址:中关村1号",
                "备    注:少辣",
                " ",
                " 商品 \t 单价 \t 数量 \t 金额 ",
                "*****************************",
                "牛肉面         ",
                "       12.00\t  2\t24.00",
                "小计:                   24.00",
                "*****************************",
                "Tea         ",
                "        3.50\t  1\t 3.50",
                "小计:                    3.50",
                "*****************************",
                "                  合计: 27.50",
                "" }, Lines(order));
        }

        [Fact]
        public void EmptyGroupPrintsNothingAndTotalIsTheCallersTotalCash()
        {
            Order order = new Order();
            order.AddOrderDetail(new OrderDetail("Tea", "3.50", 1, "3.50"));
            order.NewKind();
            order.NewKind();
            order.AddOrderDetail(new OrderDetail("Tea", "3.50", 1, "3.50"));
            order.TotalCash = 99f;

            string[] lines = Lines(order);

            // The two back-to-back NewKind calls leave an empty group. It prints no subtotal and
            // no separator, so only the two filled groups count.
            Assert.Equal(2, lines.Count(l => l.StartsWith("小计:")));
            // One separator comes after the column header and one after each filled group's
            // subtotal.
            Assert.Equal(3, lines.Count(l => l == "*****************************"));
            // The line shows 99.00 although the items add to 7.00, because TotalCash is printed as
            // set.
            Assert.Equal("                  合计: 99.00", lines[lines.Length - 2]);
        }

        [Theory]
        [InlineData("Tea", "abc")]
        [InlineData(null, "3.50")]
        public void AnyExceptionMakesTheReceiptEmpty(string goodName, string cash)
        {
            Order order = new Order();
            order.AddOrderDetail(new OrderDetail(goodName, "3.50", 1, cash));

            // A non-numeric amount or a null name gives an empty string instead of an exception.
            Assert.Equal("", order.ToPrintString());
        }
    }
}
