/*
 * Holds one PrintDocument and print settings in static fields shared across the program, and
 * selects a paper size on that document.
 */
using System.Drawing.Printing;
using xlsPrint.myStruct;

namespace xlsPrint
{
    class Printer
    {
        public static PrintDocument pd = new PrintDocument();
        public static int TempN = 2;
        public static PrintSetData PrintSet = new PrintSetData();

        /// <summary>
        /// Selects the matching paper size; if several match, the last one wins, and if none match,
        /// the current size is kept.
        /// </summary>
        public static void SetPaper(PaperKind pk)
        {
            foreach (PaperSize ps in pd.PrinterSettings.PaperSizes)
            {
                if (ps.Kind == pk)
                {
                    pd.DefaultPageSettings.PaperSize = ps;
                }
            }
        }

    }
}
