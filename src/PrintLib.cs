/*
 * Sends a text receipt to the system's default printer as one page. Print stores the text and line
 * width in fields and then calls Printing. Printing registers pd_PrintPage and starts the job, and
 * pd_PrintPage reads those fields along with headerSize, bodySize and the static PrintSet header,
 * footer and offset. It draws the header, then wraps each body row that is wider than LineSize.
 * CharLength counts characters in the CJK range as two.
 */
using System;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;

namespace ZenmeZa
{
    class PrintLib
    {
        internal float headerSize = 18;
        internal float bodySize = 9;
        string PrintData = "";

        /// <summary>
        /// 打印行宽
        /// </summary>
        internal int LineSize = 30;
        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <returns></returns>
        internal string GetDefaultDev()
        {
            PrintDocument pd = new PrintDocument();
            // A new PrintDocument starts with the system default printer selected, so its name is
            // the default printer's name.
            return pd.PrinterSettings.PrinterName; //获取默认打印机名称
        }
        /// <summary>
        /// Matches runs of characters in the 一 to 龥 range. CharLength uses it to strip those
        /// characters so they can be counted.
        /// </summary>
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[一-龥]*");
        internal bool Print(string data,int linesize)
        {
            try
            {
                // LineSize and PrintData must be in place before Printing, because the page
                // handler reads these fields instead of taking parameters.
                LineSize = linesize;
                string printname = GetDefaultDev();
                PrintData = data;
                // Printing catches its own exceptions, so a failure inside it still lets Print
                // return true.
                Printing(printname);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 开始打印
        /// </summary>
        /// <param name="printname">打印机型号名称</param>
        public void Printing(object printname)
        {
            try
            {
                PrintDocument printDoc = new PrintDocument();
                //设置打印时要使用的事件处理程序
                printDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                //指定需要使用的打印机
                printDoc.PrinterSettings.PrinterName = printname.ToString();
                printDoc.Print();
            }
            catch (Exception)
            {
            }
        }
        void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            //实施打印处理
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;

            string line = null;

            Pen mypen = new Pen(Color.Black, 3);

            Font printFont = new Font("宋体", headerSize, FontStyle.Regular);
            // The x position centres the header across 180 units. For example, a 4-character
            // header at size 18 gives (180-72)/2 = 54, plus HeaderOffSet. PrintHeader must be set,
            // because its Length is read here.
            ev.Graphics.DrawString(PrintSet.PrintHeader, printFont, Brushes.Black, (180 - headerSize * PrintSet.PrintHeader.Length) / 2 + PrintSet.HeaderOffSet, 0);
            printFont.Dispose();
            printFont = new Font("宋体", bodySize, FontStyle.Regular);
            string singlerow = "";
            line = "";
            // RemoveEmptyEntries drops empty lines. A row holding only a space, such as the one
            // after the remarks, is kept.
            foreach (string str in PrintData.Split(new string[] { "\r","\n"}, StringSplitOptions.RemoveEmptyEntries))
            {
                // Width is measured with CharLength, so a row of 16 CJK characters counts as 32
                // and is wrapped when LineSize is 30.
                if (CharLength(str) > LineSize)
                {
                    singlerow = WrapToLineSize(str);
                }
                else
                {
                    singlerow = str;
                }
                line = line + singlerow + "\n";
            }
            // When a footer is set, it follows the body after two blank lines.
            if (!string.IsNullOrEmpty( PrintSet.PrintFooter))
            {
                line = line + "\r\n\r\n" + PrintSet.PrintFooter + "\r\n";
            }

            // The body starts 1.5 header heights down, which is 27 for the default size of 18.
            ev.Graphics.DrawString(line, printFont, Brushes.Black, 0, (float)(headerSize * 1.5));
            printFont.Dispose();
            mypen.Dispose();
            // Only one page is produced.
            ev.HasMorePages = false;        
        }
        /// <summary>
        /// 对字符串进行截取符合打印机规格的字符串并换行
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string SubString(string s)
        {
            // The text is cut every 20 characters, and every piece, including the last, ends with
            // CRLF. Input that is empty after trimming returns an empty string.
            s = s.TrimEnd();
            string myStr = "";
            while (s.Length > 0)
            {
                if (s.Length > 20)
                {
                    myStr = myStr + s.Substring(0, 20) + "\r\n";
                    s = s.Substring(20, s.Length - 20);
                }
                else
                {
                    myStr = myStr + s + "\r\n";
                    break;
                }
            }
            return myStr;
        }
        /// <summary>
        /// 判断某个字符是否是汉字
        /// </summary>
        /// <param name="CString">要判断的字符串</param>
        /// <returns></returns>
        public bool IsChinese(string CString)
        {
            // Returns true only for a non-empty string made up entirely of characters from U+4E00
            // to U+9FA5.
            return System.Text.RegularExpressions.Regex.IsMatch(CString, @"^[\u4e00-\u9fa5]+$");
        }
        #region 字符串操作函数
        /// <summary>
        /// 获取指定字符串的长度，确保汉字算两个字符
        /// </summary>
        /// <param name="src">字符串</param>
        /// <returns>长度</returns>
        public int CharLength(string src)
        {
            // 去掉汉字
            string str = reg.Replace(src, "");

            // 计算长度
            int strLen = str.Length + ((src.Length - str.Length) * 2);

            // Example: for "ab中文", stripping leaves "ab", so the result is 2 + (4-2)*2 = 6.
            return strLen;
        }
        /// <summary>
        /// 对字符串进行截取符合打印机规格的字符串并换行
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string WrapToLineSize(string s)
        {
            // Characters are added one at a time while their CharLength widths are summed. A break
            // is inserted once the running width reaches LineSize.
            s = s.TrimEnd();
            StringBuilder sb = new StringBuilder(200);
            string temp = "";
            int num =0;// 当前处理字符串的长度 
            for (int i = 0; i < s.Length; i++)
            {
                temp = s.Substring(i, 1);
                sb.Append(temp);

                num = num + CharLength(temp);
                // With LineSize 30, a row of ASCII characters breaks after 30. A two-wide
                // character that moves the width from 29 to 31 stays on the row, so that row is 31
                // wide.
                if (num > 0 && num <= LineSize-1 )
                {
                    continue;
                }
                else
                {
                    sb.Append("\r\n");
                    num = 0;
                }
            }
            //去除最后一个\r\n
            temp=sb.ToString();
            // This removes the break left when the last row filled exactly, so the caller's own
            // newline does not add an empty row.
            temp = temp.EndsWith("\r\n") ? temp.Substring(0, temp.Length - 2) : temp;
            return temp;
        }
        #endregion
    }
}
