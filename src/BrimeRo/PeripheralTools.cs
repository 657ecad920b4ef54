/*
 * Sends content to peripherals: a serial device whose answer is read back, a spooler printer fed
 * either raw bytes or drawn monospaced lines, and a report document. Each public method clears
 * LastException first, catches every exception and stores it there instead of throwing, so a
 * caller reads LastException after the call to learn the outcome. That field is one static shared
 * by all methods, so it must be read before the next call starts. The serial path writes, then
 * reads through ReadUntilSequence (which searches with IndexOfSequence) or ReadUntilSilent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BrimeRo
{
    public static class PeripheralTools
    {
        #region " Atributes "

        /// <summary>
        /// exception that ended the last call, null when it succeeded
        /// </summary>
        public static Exception LastException;

        #endregion

        #region " Spooler API "

        /// <summary>
        /// Sequential ANSI layout matches the ANSI StartDocPrinterA entry point, so the field order
        /// below is the order the spooler reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        class DOCINFO
        {
            public string pDocName;
            /// <summary>
            /// Left unset by PrinterWriteInTextMode, the only place a DOCINFO is built.
            /// </summary>
            public string pOutputFile;
            public string pDataType;
        }

        /// <summary>
        /// The handle written to phPrinter must be released with ClosePrinter; pDefault is passed
        /// as zero, giving no default settings.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        static extern bool StartDocPrinter(IntPtr hPrinter, int Level, [In] DOCINFO pDocInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);

        #endregion

        #region " Methods "

        /// <summary>
        /// write the content to a serial port and read the device's answer
        /// </summary>
        public static void SerialPortWrite(string PortName, int BaudRate, Parity Parity, int DataBits, StopBits StopBits, byte[] Content, int WaitTimeout,
            byte[] WaitStartResponseSequence, byte[] WaitEndResponseSequence, out byte[] ResponseContent)
        {
            LastException = null;

            // Declared outside the try so bytes read before a failure are still returned.
            List<byte> ReceivedContent = new List<byte>();

            try
            {
                using (SerialPort Port = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits))
                {
                    // A missing port, a failed open or a null Content throws here and lands in the
                    // catch.
                    Port.Open();
                    Port.Write(Content, 0, Content.Length);

                    // position after the start sequence
                    int ResponseStart = 0;

                    // The end sequence is searched only after the start sequence; with start {2},
                    // end {3} and 2,65,3 received, ResponseStart is 1 and the end is found at
                    // position 2.
                    if (WaitStartResponseSequence != null)
                        ResponseStart = ReadUntilSequence(Port, ReceivedContent, WaitStartResponseSequence, 0, WaitTimeout);

                    if (WaitEndResponseSequence != null)
                        ReadUntilSequence(Port, ReceivedContent, WaitEndResponseSequence, ResponseStart, WaitTimeout);

                    // Used only when no sequence is given; a WaitTimeout of zero or less reads
                    // nothing.
                    if (WaitStartResponseSequence == null && WaitEndResponseSequence == null && WaitTimeout > 0)
                        ReadUntilSilent(Port, ReceivedContent, WaitTimeout);
                }
            }
            catch (Exception e)
            {
                LastException = e;
            }

            // Always assigned, even after an exception, and includes any bytes that came before
            // the start sequence.
            ResponseContent = ReceivedContent.ToArray();
        }

        /// <summary>
        /// read until the sequence has arrived after the position From, returns the position after it
        /// </summary>
        static int ReadUntilSequence(SerialPort Port, List<byte> ReceivedContent, byte[] Sequence, int From, int WaitTimeout)
        {
            byte[] Buffer = new byte[cServer.PeripheralBufferSize];
            Stopwatch WaitTime = Stopwatch.StartNew();
            int Position;

            // The whole list from From is searched again after every read.
            while ((Position = IndexOfSequence(ReceivedContent, Sequence, From)) < 0)
            {
                // The timeout covers the whole wait, not each read: with 1000 ms and 700 ms gone,
                // the next read waits at most 300 ms.
                int RemainingTime = WaitTimeout - (int)WaitTime.ElapsedMilliseconds;

                if (RemainingTime <= 0)
                    throw new TimeoutException();

                // a read that gets nothing in the remaining time throws a TimeoutException
                Port.ReadTimeout = RemainingTime;
                // Read returns how many bytes arrived; Take keeps only those from the reused
                // buffer.
                ReceivedContent.AddRange(Buffer.Take(Port.Read(Buffer, 0, Buffer.Length)));
            }

            // A two-byte sequence found at position 5 returns 7.
            return Position + Sequence.Length;
        }

        /// <summary>
        /// read until the device is silent for WaitTimeout ms
        /// </summary>
        static void ReadUntilSilent(SerialPort Port, List<byte> ReceivedContent, int WaitTimeout)
        {
            byte[] Buffer = new byte[cServer.PeripheralBufferSize];

            // Every read waits up to WaitTimeout afresh, so a device that keeps sending keeps the
            // loop going.
            Port.ReadTimeout = WaitTimeout;

            try
            {
                while (true)
                    ReceivedContent.AddRange(Buffer.Take(Port.Read(Buffer, 0, Buffer.Length)));
            }
            catch (TimeoutException)
            {
                // the device is silent
            }
        }

        /// <summary>
        /// position of the sequence in the content from the position From, -1 when it isn't there
        /// </summary>
        static int IndexOfSequence(List<byte> Content, byte[] Sequence, int From)
        {
            // The bound keeps a full window inside the list: with 5 bytes and a 2-byte sequence,
            // positions From to 3 are tried; a shorter list tries none.
            for (int Position = From; Position <= Content.Count - Sequence.Length; Position++)
            {
                if (Content.Skip(Position).Take(Sequence.Length).SequenceEqual(Sequence))
                    return Position;
            }

            return -1;
        }

        /// <summary>
        /// print the text line by line in a fixed-width font
        /// </summary>
        public static void PrinterWriteInGraphicMode(string PrinterName, string Text)
        {
            LastException = null;

            try
            {
                // CRLF is reduced to LF before splitting, so a trailing newline yields an empty
                // last line that prints as a blank line.
                string[] Lines = Text.Replace("\r\n", "\n").Split('\n');
                // Captured by the handler, so it carries over between PrintPage calls and each
                // page continues where the last stopped.
                int LineIndex = 0;

                using (Font PrintFont = new Font(FontFamily.GenericMonospace, 10))
                using (PrintDocument PrintJob = new PrintDocument())
                {
                    PrintJob.PrinterSettings.PrinterName = PrinterName;

                    PrintJob.PrintPage += (sender, PageArgs) =>
                    {
                        float LineHeight = PrintFont.GetHeight(PageArgs.Graphics);
                        float Top = PageArgs.MarginBounds.Top;

                        // fill the page
                        while (LineIndex < Lines.Length && Top + LineHeight <= PageArgs.MarginBounds.Bottom)
                        {
                            // A line is drawn only if its full height fits above the bottom
                            // margin.
                            PageArgs.Graphics.DrawString(Lines[LineIndex++], PrintFont, Brushes.Black, PageArgs.MarginBounds.Left, Top);
                            Top += LineHeight;
                        }

                        // Another PrintPage call is requested while lines remain.
                        PageArgs.HasMorePages = LineIndex < Lines.Length;
                    };

                    // Print raises PrintPage once per page before returning; an unknown printer
                    // name throws into the catch.
                    PrintJob.Print();
                }
            }
            catch (Exception e)
            {
                LastException = e;
            }
        }

        /// <summary>
        /// send the text's bytes unchanged to the printer as a RAW job
        /// </summary>
        public static void PrinterWriteInTextMode(string PrinterName, string Text)
        {
            LastException = null;

            IntPtr Printer = IntPtr.Zero;

            try
            {
                // UTF-8 turns each non-ASCII character into several bytes, which the printer
                // receives as they are.
                byte[] Content = Encoding.UTF8.GetBytes(Text);
                int Written;

                // The calls run in spooler order; the first failure throws and skips the rest,
                // while the finally still closes the handle.
                CheckSpoolerCall(OpenPrinter(PrinterName, out Printer, IntPtr.Zero));
                // Level 1 tells the spooler a DOCINFO_1 is passed; the RAW data type passes the
                // bytes on unchanged.
                CheckSpoolerCall(StartDocPrinter(Printer, 1, new DOCINFO { pDocName = "BrimeRo", pDataType = "RAW" }));
                CheckSpoolerCall(StartPagePrinter(Printer));
                CheckSpoolerCall(WritePrinter(Printer, Content, Content.Length, out Written));
                CheckSpoolerCall(EndPagePrinter(Printer));
                CheckSpoolerCall(EndDocPrinter(Printer));
            }
            catch (Exception e)
            {
                LastException = e;
            }
            finally
            {
                // Zero means OpenPrinter never gave a handle, so there is nothing to close.
                if (Printer != IntPtr.Zero)
                    ClosePrinter(Printer);
            }
        }

        /// <summary>
        /// throw the spooler's error when a call failed
        /// </summary>
        static void CheckSpoolerCall(bool Succeeded)
        {
            // GetLastWin32Error holds the spooler's code because each import sets SetLastError,
            // and it is read before any other call.
            if (!Succeeded)
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// print a report document with no dialogs
        /// </summary>
        public static void PrintReport(string PrinterName, DataDynamics.ActiveReports.Document.Document ReportDocument)
        {
            LastException = null;

            try
            {
                ReportDocument.Printer.PrinterName = PrinterName;
                // Both false: neither the print dialog nor the progress dialog is shown.
                ReportDocument.Print(false, false);
            }
            catch (Exception e)
            {
                LastException = e;
            }
        }

        #endregion
    }
}
