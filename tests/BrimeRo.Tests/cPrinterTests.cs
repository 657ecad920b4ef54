/*
 * Sends each printer packet type to the server and checks what reaches the job file or the log.
 * The job file's size is read when each test instance is built, so WaitForJob only searches bytes
 * appended during that test.
 */
using System.IO;
using System.Text;
using Xunit;

namespace BrimeRo.Tests
{
    /// <summary>
    /// packets to the CUPS queue of stubs/host.sh, whose jobs are appended to a file
    /// </summary>
    public class cPrinterTests : cTestBase
    {
        const string PrinterName = "BrimeRo";

        const string JobsFile = "/tmp/BrimeRo/printer.prn";

        /// <summary>
        /// size of the jobs file before the test
        /// </summary>
        readonly long JobsStart = File.Exists(JobsFile) ? new FileInfo(JobsFile).Length : 0;

        /// <summary>
        /// A printer packet is the type byte, the printer name as a length-prefixed BinaryWriter
        /// string, then the content bytes with no length of their own.
        /// </summary>
        static byte[] PrinterPacket(cServer.eRemotePackType Type, string Name, string Content)
        {
            return Packet(Type, Writer =>
            {
                Writer.Write(Name);
                Writer.Write(Encoding.UTF8.GetBytes(Content));
            });
        }

        /// <summary>
        /// wait for the jobs that reached the printer during the test to contain the text
        /// </summary>
        void WaitForJob(string Text)
        {
            WaitUntil(() =>
            {
                byte[] Jobs = File.Exists(JobsFile) ? File.ReadAllBytes(JobsFile) : new byte[0];

                return Encoding.UTF8.GetString(Jobs, (int)JobsStart, Jobs.Length - (int)JobsStart).Contains(Text);
            }, "a job with " + Text);
        }

        [Fact]
        public void GetInstalledPrintersListsThePrinters()
        {
            string Response = Encoding.UTF8.GetString(Send(Packet(cServer.eRemotePackType.GetInstalledPrinters, Writer => { })));

            // Each installed printer name is followed by a newline, and the list closes with an
            // end marker line.
            Assert.Contains(PrinterName + "\n", Response);
            Assert.EndsWith("<EOF />\n", Response);
        }

        [Fact]
        public void SendToPrinterPrintsAPage()
        {
            Send(PrinterPacket(cServer.eRemotePackType.SendToPrinter, PrinterName, "Graphic text"));

            // The test expects graphic printing to reach the queue as a PostScript job, so it
            // looks for that header and not for the text.
            WaitForJob("%!PS-Adobe");
        }

        [Fact]
        public void SendToPrinterRAWSendsTheBytesUnchanged()
        {
            // Full logging in debug mode logs the content through Global.SetDebugArray, so ESC,
            // byte 27, shows as <27> while the newline stays a real line break.
            Global.Config.LogType = eLogType.Full;
            Global.DebugMode = true;

            Send(PrinterPacket(cServer.eRemotePackType.SendToPrinterRAW, PrinterName, "\u001b@RAW text\n"));

            WaitForJob("\u001b@RAW text\n");
            WaitForLog("<27>@RAW text");
        }

        [Fact]
        public void PrintReportPrintsTheDocument()
        {
            Send(PrinterPacket(cServer.eRemotePackType.PrintReport, PrinterName, "Report"));

            WaitForJob("%!PS-Adobe");
        }

        [Fact]
        public void UnknownPrinterIsLogged()
        {
            // Each of the three packet types logs its own error text for a printer that does not
            // exist.
            Send(PrinterPacket(cServer.eRemotePackType.SendToPrinter, "Missing", "text"));
            Send(PrinterPacket(cServer.eRemotePackType.SendToPrinterRAW, "Missing", "text"));
            Send(PrinterPacket(cServer.eRemotePackType.PrintReport, "Missing", "text"));

            WaitForLog("Erro ao imprimir. Impressora Missing não encontrada.");
            WaitForLog("Erro ao imprimir RAW para impressora Missing.");
            WaitForLog("Impressão Missing: Erro ao imprimir.");
        }
    }
}
