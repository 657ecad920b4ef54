// Stand-in for DataDynamics.ActiveReports.Document (ActiveReports, a commercial report renderer that no registry serves).
// It holds only the members that BrimeRo calls: the loaded document is printed as plain text.
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace DataDynamics.ActiveReports.Document
{
    /// <summary>
    /// printer settings of a document
    /// </summary>
    public class Printer
    {
        public string PrinterName;
    }

    /// <summary>
    /// report document
    /// </summary>
    public class Document
    {
        #region " Atributes "

        public Printer Printer = new Printer();

        /// <summary>
        /// document content as text
        /// </summary>
        string Text = "";

        #endregion

        #region " Methods "

        /// <summary>
        /// keep the bytes from the stream's position to its end
        /// </summary>
        public void Load(Stream stream)
        {
            using (StreamReader Reader = new StreamReader(stream, Encoding.UTF8))
            {
                Text = Reader.ReadToEnd();
            }
        }

        /// <summary>
        /// print the document on Printer.PrinterName, the dialogs are never shown
        /// </summary>
        public void Print(bool showPrintDialog, bool showPrintProgressDialog)
        {
            using (PrintDocument PrintJob = new PrintDocument())
            {
                PrintJob.PrinterSettings.PrinterName = Printer.PrinterName;
                PrintJob.PrintPage += (sender, e) => e.Graphics.DrawString(Text, SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds);
                PrintJob.Print();
            }
        }

        #endregion
    }
}
