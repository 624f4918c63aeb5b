using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZenmeZa.Tests
{
    /// <summary>
    /// Prints on the default printer, CUPS-PDF (setup.sh), and reads the page back from its PDF in
    /// $HOME/PDF. Every test that sets the static PrintSet stays in this class, so none run at once.
    /// </summary>
    public class PrintTests
    {
        static string Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        static string[] PdfFiles(string folder)
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
        }

        /// <summary>
        /// Prints the order at 30 columns and returns the new page's text lines, trimmed.
        /// </summary>
        static string[] PrintAndRead(Order order)
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            string[] before = PdfFiles(folder);
            order.Print(30, 18, 9);
            for (int i = 0; i < 120; i++)
            {
                string[] added = PdfFiles(folder).Except(before).ToArray();
                if (added.Length > 0 && Run("lpstat", "-o").Trim() == "")
                {
                    Assert.Single(added);
                    return Run("pdftotext", "-layout \"" + added[0] + "\" -").Split('\n')
                        .Select(l => l.Trim()).Where(l => l != "").ToArray();
                }
                Thread.Sleep(500);
            }
            throw new TimeoutException("no new PDF in " + folder + " within 60 s");
        }

        static Order SampleOrder()
        {
            Order order = new Order();
            order.ID = "A001";
            order.Address = "中关村1号";
            order.AddOrderDetail(new OrderDetail("牛肉面", "12.00", 2, "24.00"));
            order.TotalCash = 24f;
            return order;
        }

        [Fact]
        public void PagePrintsHeaderReceiptAndFooter()
        {
            PrintSet.PrintHeader = "欢迎光临";
            PrintSet.PrintFooter = "谢谢惠顾";

            string[] page = PrintAndRead(SampleOrder());

            Assert.Equal("欢迎光临", page[0]);
            Assert.Contains("订单编号:A001", page);
            Assert.Equal("谢谢惠顾", page[page.Length - 1]);
        }

        [Fact]
        public void WideLinesWrapAfterTheCharacterThatReachesTheLineSize()
        {
            PrintSet.PrintHeader = "欢迎光临";
            Order order = SampleOrder();
            // Both labels are 9 columns and each Chinese character adds 2: 大 ends at 29, so 街
            // ends the row at 31 and 1 ends it at 30.
            order.Address = "北京市海淀区中关村大街1号";
            order.Content = "少辣少盐不要香菜葱花2份";

            string[] page = PrintAndRead(order);

            int row = Array.IndexOf(page, "详细地址:北京市海淀区中关村大街");
            Assert.True(row > 0);
            Assert.Equal("1号", page[row + 1]);
            Assert.EndsWith("注:少辣少盐不要香菜葱花2", page[row + 2]);
            Assert.Equal("份", page[row + 3]);
        }

        [Fact]
        public void EmptyFooterIsLeftOff()
        {
            PrintSet.PrintHeader = "欢迎光临";
            PrintSet.PrintFooter = "";

            string[] page = PrintAndRead(SampleOrder());

            Assert.Equal("合计: 24.00", page[page.Length - 1]);
        }
    }
}
