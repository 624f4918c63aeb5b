/*
 * Static print settings shared by every print job. PrintLib's page handler reads the header text,
 * the footer and the header's horizontal offset from here.
 */
namespace ZenmeZa
{
    public static class PrintSet
    {
        static string m_printfooter;
        static string m_printheader;
        public static int GoodNameLength;

        //打印头偏移量
        public static int HeaderOffSet = 0;

        /// <summary>
        /// The footer is printed only when it is non-empty.
        /// </summary>
        public static string PrintFooter
        {
            get
            {
                return m_printfooter;
            }
            set
            {
                m_printfooter = value;
            }
        }

        public static string PrintHeader
        {
            get
            {
                return m_printheader;
            }
            set
            {
                m_printheader = value;
            }
        }
    }
}
