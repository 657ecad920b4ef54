/*
 * Runs a TCP command server. Start launches a worker thread that listens on the configured port
 * and serves each accepted client to completion before accepting the next. Bytes are gathered
 * until the client falls silent or closes. ProcessReceivedContent then decodes the leading type
 * byte and header into a cPack, and ProcessPack carries it out against a serial port, a printer,
 * the application folder or local queries, returning any reply bytes to the client. Stop raises a
 * flag that the worker polls and waits for Running to drop, and every thread reports through the
 * shared cqLog queue.
 */
using System;
using System.Reflection;
using System.Text;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Concurrent;

namespace BrimeRo
{
    /// <summary>
    /// The Stopping and Running flags connect the thread that calls Start or Stop with the worker
    /// thread running MainThread.
    /// </summary>
    public class cServer
    {
        #region " Enums "

        /// <summary>
        /// Command codes carried in the first byte of every packet; a byte with no matching case in
        /// ProcessReceivedContent leaves the pack Unknown, and the packet is then ignored.
        /// </summary>
        public enum eRemotePackType
        {
            /// <summary>
            /// Also the default of cPack.Type, so it marks a packet that was not recognised.
            /// </summary>
            Unknown = 0,
            SendToPort = 1,
            SendToPrinter = 2,
            PrintReport = 3,
            ExecuteFile = 4,
            GetInstalledPrinters = 5,
            Ping = 6,
            SendToPrinterRAW = 7,
            /// <summary>
            /// Same as SendToPort, but its header adds a build number and a start-of-response
            /// sequence.
            /// </summary>
            SendToPortExtended = 8,
            /// <summary>
            /// Answered with the Major, Minor and Build of the executing assembly, four bytes each.
            /// </summary>
            GetVersion = 9
        }

        #endregion

        #region " Atributes "

        /// <summary>
        /// communications interface
        /// </summary>
        TcpListener tcpListener;

        /// <summary>
        /// stop the server
        /// </summary>
        bool Stopping;

        /// <summary>
        /// log entries shared by all threads
        /// </summary>
        public static ConcurrentQueue<cLog> cqLog = new ConcurrentQueue<cLog>();

        /// <summary>
        /// buffer size
        /// </summary>
        public const int PeripheralBufferSize = 10000;

        /// <summary>
        /// read timeout in millisecs
        /// </summary>
        public const int RemoteReceiveContentReadTimeoutInMillisecs = 500;

        /// <summary>
        /// printers eof code
        /// </summary>
        const string PrintersEOFCode = "<EOF />";

        /// <summary>
        /// pong code
        /// </summary>
        const string PongCode = "<PONG />";

        /// <summary>
        /// Set by the worker once the listener has started and cleared after it stops; Stop polls
        /// it.
        /// </summary>
        public bool Running;

        #endregion

        #region " Constructor "

        /// <summary>
        /// class constructor
        /// </summary>
        public cServer()
        {
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// start processing
        /// </summary>
        public void Start()
        {
            // create a new thread to manage the communication protocol
            Thread thread = new Thread(MainThread);

            // share this language for all threads
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // Copying both cultures keeps formatting and resource lookups on the worker the same
            // as on the calling thread.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // start it
            thread.Start();
        }

        /// <summary>
        /// stop processing
        /// </summary>
        /// <param name="Manual"></param>
        public void Stop(bool Manual)
        {
            // log stopping
            cqLog.Enqueue(new cLog(Global.Resource.GetString((Manual) ? "ProcessingStoppingManually" : "ProcessingStoppingAutomatically")));

            // set the stop signal
            Stopping = true;

            // wait for server to really stop...
            while (Running)
            {
                // Waits in 100 ms steps. The worker checks Stopping only between polls and reads,
                // so this can block until the current client's command has finished.
                System.Threading.Thread.Sleep(100);
            }

            // log stopped
            cqLog.Enqueue(new cLog(Global.Resource.GetString("ProcessingStopped")));
        }

        /// <summary>
        /// main thread to manage the multiple connections
        /// </summary>
        void MainThread()
        {
            // log start listening
            cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingStartListeningToPort", Global.Config.PortNumber)));

            // IPAddress.Any binds every local interface, so clients on any network the machine
            // reaches can connect to this port.
            tcpListener = new TcpListener(IPAddress.Any, Global.Config.PortNumber);
            tcpListener.Start();

            // communications is running
            Running = true;

            // reset the stop signal
            Stopping = false;

            // Pending lets the loop poll instead of blocking in AcceptTcpClient, which would keep
            // it from seeing Stopping until a client arrived.
            while (!Stopping)
            {
                // wait for a connection request
                if (!tcpListener.Pending())
                {
                    // Sleeping for the read timeout between polls limits how long a stop request
                    // waits with no client connected, to about 500 ms.
                    Thread.Sleep(RemoteReceiveContentReadTimeoutInMillisecs);
                    continue;
                }

                // accept the waiting connection
                using (TcpClient tcpClient = tcpListener.AcceptTcpClient())
                {
                    // buffer to receive all content
                    byte[] IncomingBuffer = new byte[PeripheralBufferSize];

                    // full content received
                    List<byte> ReceivedContent = new List<byte>();

                    // client IP
                    var RemoteClientIP = ((IPEndPoint)tcpClient.Client.RemoteEndPoint).Address.ToString();

                    // log new connection
                    cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingClientConnected", RemoteClientIP)));

                    // reference to client communications interface
                    NetworkStream RemoteClientStream = tcpClient.GetStream();

                    // set max time to wait for content
                    RemoteClientStream.ReadTimeout = RemoteReceiveContentReadTimeoutInMillisecs;

                    // content received
                    int BytesReceived = 0;

                    // read content until disconnected
                    try
                    {
                        // Read blocks at most 500 ms; a timeout throws an IOException that is
                        // swallowed, so both silence and a closed connection leave BytesReceived
                        // at 0.
                        BytesReceived = RemoteClientStream.Read(IncomingBuffer, 0, IncomingBuffer.Length);
                    }
                    catch
                    {
                        // incoming buffer is clean
                    }

                    // A message ends when a read returns nothing in time or the client closes.
                    // Each read takes at most 10000 bytes, so a 25000-byte packet arrives over at
                    // least three passes.
                    while (!Stopping && BytesReceived > 0)
                    {
                        // append the received content
                        ReceivedContent.AddRange(IncomingBuffer.Take(BytesReceived));

                        // wait for more content...
                        System.Threading.Thread.Sleep(50);

                        // clean buffer
                        BytesReceived = 0;

                        // A failed read leaves the 0 set just above, which ends the loop.
                        try
                        {
                            // check if there's more content incoming...
                            BytesReceived = RemoteClientStream.Read(IncomingBuffer, 0, IncomingBuffer.Length);
                        }
                        catch
                        {
                            // incoming buffer is clean
                        }
                    }

                    // Content gathered while a stop was requested is dropped without an answer.
                    if (!Stopping && ReceivedContent.Any())
                    {
                        byte[] ResponseContent = null;

                        // protect from crashing
                        try
                        {
                            // Any exception from decoding or running the command, such as
                            // EndOfStreamException from a packet shorter than its header, is
                            // logged as an invalid packet.
                            ProcessReceivedContent(ReceivedContent.ToArray(), out ResponseContent);
                        }
                        catch
                        {
                            // log unexpected error
                            cqLog.Enqueue(new cLog(Global.Resource.GetString("ProcessingReceivedInvalidPacket")));
                        }

                        // is there a response...
                        if (ResponseContent != null && ResponseContent.Length > 0)
                        {
                            try
                            {
                                // The reply goes out on the raw socket in one call; a client that
                                // has already gone away raises SocketException, which is ignored.
                                tcpClient.Client.Send(ResponseContent);
                            }
                            catch (SocketException)
                            {
                                // client already disconnected
                            }
                        }
                    }

                    // close connection
                    tcpClient.Close();

                    // log client disconnection
                    cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingClientDisconnected", RemoteClientIP)));
                }
            }

            // stop listener
            tcpListener.Stop();

            // communications is stopped
            Running = false;
        }

        /// <summary>
        /// Decodes the packet by BinaryReader rules: integers are four little-endian bytes, strings
        /// carry a 7-bit-encoded length prefix before their UTF-8 bytes, and Parity and StopBits
        /// are single bytes cast to their enums. Whatever follows the header is the body. Only a
        /// recognised type reaches ProcessPack; otherwise ResponseContent stays null.
        /// </summary>
        void ProcessReceivedContent(byte[] Content, out byte[] ResponseContent)
        {
            cPack pack = new cPack();

            // One stream is shared by the reader and, for reports, the document loader, so both
            // continue from the same position.
            MemoryStream ContentStream = new MemoryStream(Content);
            BinaryReader br = new BinaryReader (ContentStream);

            // Cleared first so that an unrecognised packet produces no reply.
            ResponseContent = null;

            // read from the beginning
            ContentStream.Position = 0;

            // The first byte selects the command; ReadByte gives 0 to 255, so the cast below can
            // produce values with no named member.
            int EventType = br.ReadByte();
            
            if (EventType >= 0)
            {
                switch ((eRemotePackType)EventType)
                {
                    case eRemotePackType.SendToPort:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        // After the type byte come the port name string, baud rate, parity byte,
                        // data bits, stop bits byte and wait timeout, then the end sequence length
                        // and bytes.
                        pack.PortName = br.ReadString();
                        pack.BaudRate = br.ReadInt32();
                        pack.Parity = (Parity)br.ReadByte();
                        pack.DataBits = br.ReadInt32();
                        pack.StopBits = (StopBits)br.ReadByte();
                        pack.WaitTimeout = br.ReadInt32();
                        
                        // A length of zero or less means no end sequence, leaving the field null,
                        // and null is what ProcessPack and the serial writer then receive.
                        int iTempWaitEndResponseSequenceLength = br.ReadInt32();
                        if (iTempWaitEndResponseSequenceLength > 0)
                            pack.WaitEndResponseSequence = br.ReadBytes(iTempWaitEndResponseSequenceLength);

                        // Get body
                        pack.Content = br.ReadBytes((int)(ContentStream.ToArray().Length - ContentStream.Position));
                        break;
                    case eRemotePackType.SendToPortExtended:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        // Build sits between the type byte and the port name, so every later field
                        // starts four bytes further in than in SendToPort.
                        pack.Build = br.ReadInt32();
                        pack.PortName = br.ReadString();
                        pack.BaudRate = br.ReadInt32();
                        pack.Parity = (Parity)br.ReadByte();
                        pack.DataBits = br.ReadInt32();
                        pack.StopBits = (StopBits)br.ReadByte();
                        pack.WaitTimeout = br.ReadInt32();

                        // The start sequence comes before the end sequence; each is an Int32
                        // length followed by that many bytes, and a length of 0 leaves the field
                        // null.
                        int iTempWaitStartResponseSequenceLength = br.ReadInt32();
                        if (iTempWaitStartResponseSequenceLength > 0)
                            pack.WaitStartResponseSequence = br.ReadBytes(iTempWaitStartResponseSequenceLength);

                        int iTempWaitEndResponseSequenceLength2 = br.ReadInt32();
                        if (iTempWaitEndResponseSequenceLength2 > 0)
                            pack.WaitEndResponseSequence = br.ReadBytes(iTempWaitEndResponseSequenceLength2);

                        // Get body
                        pack.Content = br.ReadBytes((int)(ContentStream.ToArray().Length - ContentStream.Position));
                        break;
                    // The header is only the printer name; the rest of the packet becomes the
                    // body.
                    case eRemotePackType.SendToPrinter:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        // For a 40-byte packet whose type byte, length byte and a 10-character
                        // name take 12 bytes, the body is ContentStream.ToArray().Length minus
                        // Position, which is 40 - 12 = 28 bytes.
                        pack.PrinterName = br.ReadString();

                        // Get body
                        pack.Content = br.ReadBytes((int)(ContentStream.ToArray().Length - ContentStream.Position));
                        break;

                    // Same layout as SendToPrinter; only ProcessPack treats the body differently.
                    case eRemotePackType.SendToPrinterRAW:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        pack.PrinterName = br.ReadString();

                        // Get body
                        pack.Content = br.ReadBytes((int)(ContentStream.ToArray().Length - ContentStream.Position));
                        break;

                    case eRemotePackType.PrintReport:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        // The report document loads from the stream's current position, so it
                        // reads the bytes right after the printer name rather than the whole
                        // packet.
                        pack.PrinterName = br.ReadString();

                        // Get body
                        pack.ReportDocument.Load(ContentStream);
                        break;
                    case eRemotePackType.ExecuteFile:
                        // Get header
                        pack.Type = (eRemotePackType)EventType;
                        // Only a file name follows the type byte; ProcessPack strips any path from
                        // it before use.
                        pack.FileName = br.ReadString();
                        break;
                    // GetInstalledPrinters, Ping and GetVersion have no header or body; any bytes
                    // after the type byte are ignored.
                    case eRemotePackType.GetInstalledPrinters:
                        pack.Type = (eRemotePackType)EventType;
                        break;
                    case eRemotePackType.Ping:
                        pack.Type = (eRemotePackType)EventType;
                        break;
                    case eRemotePackType.GetVersion:
                        pack.Type = (eRemotePackType)EventType;
                        break;
                }
            }

            // pack.Type is set only by a matched case, so Unknown here means the type byte was not
            // recognised, and nothing is logged or run.
            if (pack.Type != eRemotePackType.Unknown)
            {
                // log command received
                cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingReceivedCommand", (eRemotePackType)EventType)));

                // process pack
                ProcessPack(pack, out ResponseContent);
            }
        }

        /// <summary>
        /// Carries out a decoded pack. Serial, printer-list, ping and version commands fill
        /// ResponseContent; the printer, report and file branches leave it null and report failures
        /// only to the log.
        /// </summary>
        void ProcessPack(cPack pack, out byte[] ResponseContent)
        {
            ResponseContent = null;

            switch (pack.Type)
            {
                case eRemotePackType.SendToPort:
                // Both serial variants share this path; for SendToPort the start sequence is never
                // read, so it is null here.
                case eRemotePackType.SendToPortExtended:

                    // log full content to serial port
                    if (Global.Config.LogType == eLogType.Extended || Global.Config.LogType == eLogType.Full)
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingSerialPortSend", Global.ConvertByteArrayToSequence(pack.Content))));

                    // Full adds the wait sequences and timeout to what Extended logs; Simple logs
                    // neither.
                    if (Global.Config.LogType == eLogType.Full)
                    {
                        if (pack.WaitStartResponseSequence != null)
                            cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingSerialPortSendWaitStartResponseSequence",
                                Global.ConvertByteArrayToSequence(pack.WaitStartResponseSequence))));

                        if (pack.WaitEndResponseSequence != null)
                            cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingSerialPortSendWaitEndResponseSequence",
                                Global.ConvertByteArrayToSequence(pack.WaitEndResponseSequence))));

                        // log content sending
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingSerialPortSendWaitTimeout", pack.WaitTimeout)));
                    }

                    // send content to serial port
                    PeripheralTools.SerialPortWrite(pack.PortName, pack.BaudRate, pack.Parity, pack.DataBits, pack.StopBits, pack.Content, pack.WaitTimeout, 
                        pack.WaitStartResponseSequence, pack.WaitEndResponseSequence, out ResponseContent);

                    // PeripheralTools reports a failure through LastException, checked right after
                    // the call; ResponseContent goes back to the client in either case.
                    if (PeripheralTools.LastException != null)
                    {
                        // log error
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorWriteToSerialPort", 
                            pack.PortName, pack.BaudRate, pack.Parity, pack.DataBits, pack.StopBits, PeripheralTools.LastException.Message)));
                    }
                    else if (Global.Config.LogType == eLogType.Extended || Global.Config.LogType == eLogType.Full)
                          cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingSerialPortReceive", Global.ConvertByteArrayToSequence(ResponseContent))));
                    break;
                case eRemotePackType.SendToPrinter:

                    // In Full mode the text is logged after a blank entry, as a dateless entry
                    // through the (string, bool) constructor. In debug mode the log gets
                    // SetDebugArray's result while the printer still gets the original bytes,
                    // decoded as UTF-8, in graphic mode.
                    if (Global.Config.LogType == eLogType.Full)
                    {
                        string debugText = "";

                        if (Global.DebugMode)
                            debugText = new UTF8Encoding().GetString(Global.SetDebugArray(pack.Content));
                        else
                            debugText = new UTF8Encoding().GetString(pack.Content);

                        cqLog.Enqueue(new cLog(""));
                        cqLog.Enqueue(new cLog(debugText, false));
                    }

                    // send content to printer
                    PeripheralTools.PrinterWriteInGraphicMode(pack.PrinterName, new UTF8Encoding().GetString(pack.Content));

                    if (PeripheralTools.LastException != null)
                        // log error
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorPrinting", pack.PrinterName, PeripheralTools.LastException.Message)));
                    break;
                case eRemotePackType.SendToPrinterRAW:

                    // Same logging as SendToPrinter; here the decoded text goes to
                    // PrinterWriteInTextMode instead.
                    if (Global.Config.LogType == eLogType.Full)
                    {
                        string debugText = "";

                        if (Global.DebugMode)
                            debugText = new UTF8Encoding().GetString(Global.SetDebugArray(pack.Content));
                        else
                            debugText = new UTF8Encoding().GetString(pack.Content);

                        cqLog.Enqueue(new cLog(""));
                        cqLog.Enqueue(new cLog(debugText, false));
                    }

                    // send content to printer
                    PeripheralTools.PrinterWriteInTextMode(pack.PrinterName, new UTF8Encoding().GetString(pack.Content));

                    if (PeripheralTools.LastException != null)
                        // log error
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorPrintingRAW", pack.PrinterName, PeripheralTools.LastException.Message)));
                    break;
                case eRemotePackType.PrintReport:

                    // send report to printer
                    PeripheralTools.PrintReport(pack.PrinterName, pack.ReportDocument);

                    // The report loaded during decoding is printed; a failure only reaches the
                    // log, and the client gets no reply.
                    if (PeripheralTools.LastException != null)
                        // log error
                        cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorPrintingReport", pack.PrinterName, PeripheralTools.LastException.Message)));
                    break;
                case eRemotePackType.ExecuteFile:

                    // In debug mode nothing is executed and only a skip message is logged.
                    if (Global.DebugMode)
                        // log don't exute in debug mode
                        cqLog.Enqueue(new cLog(Global.Resource.GetString("ProcessingSkipForDebugMode")));
                    else
                    {
                        // use only the file name with extension
                        string FileToExecuteName = Path.GetFileName(pack.FileName).Replace("\\", "").Replace("/", "").Replace("*", "").Replace("..", "");

                        // Path.GetFileName keeps only the last segment, and the Replace calls
                        // remove separators, '*' and "..", so a request for ..\tools\run.bat
                        // resolves to run.bat inside the executable's folder.
                        string AppPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

                        // check if the file exists
                        if (File.Exists(string.Format("{0}\\{1}", AppPath, FileToExecuteName)))
                        {
                            try
                            {
                                if (Global.Config.LogType == eLogType.Extended || Global.Config.LogType == eLogType.Full)
                                    // log execution
                                    cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingExecutingFile", FileToExecuteName)));

                                // Process.Start with a path goes through the shell, so a document
                                // opens in its associated program and an executable runs.
                                Process.Start(string.Format("{0}\\{1}", AppPath, FileToExecuteName));
                            }
                            catch (Exception e)
                            {
                                // log error
                                cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorExecutingFile", FileToExecuteName,  e.Message)));
                            }
                        }
                        else
                            // log error
                            cqLog.Enqueue(new cLog(Global.Resource.GetFormatedString("ProcessingErrorExecutingFileNotFound", FileToExecuteName)));
                    }
                    break;

                case eRemotePackType.GetInstalledPrinters:

                    // list the printers
                    List<byte> Streamer = new List<byte>();

                    // The reply is each installed printer name followed by a newline, all in
                    // UTF-8, then the <EOF /> marker line so the client knows where the list ends;
                    // with no printers, the reply is the marker alone.
                    foreach (string sPrinterName in PrinterSettings.InstalledPrinters)
                    {
                        Streamer.AddRange(new UTF8Encoding().GetBytes(sPrinterName + "\n"));
                    }

                    // eof
                    Streamer.AddRange(new UTF8Encoding().GetBytes(PrintersEOFCode + "\n"));

                    ResponseContent = Streamer.ToArray();

                    break;
                case eRemotePackType.Ping:

                    // reply
                    ResponseContent = new UTF8Encoding().GetBytes(PongCode + "\n");
                    // A fixed UTF-8 line lets the client confirm the server is reachable and
                    // answering.
                    break;

                case eRemotePackType.GetVersion:
                    List<byte> streamerResp = new List<byte>();

                    // Three Int32 values in the machine's byte order, twelve bytes in all. On
                    // little-endian Windows, version 4.2.15 is sent as 04 00 00 00 02 00 00 00 0F
                    // 00 00 00; Revision is not included.
                    streamerResp.AddRange(BitConverter.GetBytes(Assembly.GetExecutingAssembly().GetName().Version.Major));
                    streamerResp.AddRange(BitConverter.GetBytes(Assembly.GetExecutingAssembly().GetName().Version.Minor));
                    streamerResp.AddRange(BitConverter.GetBytes(Assembly.GetExecutingAssembly().GetName().Version.Build));

                    ResponseContent = streamerResp.ToArray();
                    break;
            }
        }

        #endregion

        #region " Subclasses "

        /// <summary>
        /// Entry placed on cqLog; Date is null for entries meant to be shown without a timestamp.
        /// </summary>
        public class cLog
        {
            public DateTime? Date;
            public string Text;

            /// <summary>
            /// Formats the text with string.Format, so braces in it must be doubled; a call with a
            /// single string binds to the one-argument constructor instead and is stored as is.
            /// </summary>
            public cLog(string text, params object[] parameters)
            {
                this.Date = DateTime.Now;
                this.Text = string.Format(text, parameters);
            }

            /// <summary>
            /// Chosen for (string, bool) calls ahead of the params overload because bool matches
            /// exactly; false leaves Date null.
            /// </summary>
            public cLog(string text, bool showDate)
            {
                if (showDate)
                    this.Date = DateTime.Now;
                this.Text = text;
            }

            public cLog(string text)
            {
                this.Date = DateTime.Now;
                this.Text = text;
            }
        }

        /// <summary>
        /// A decoded command. Which fields are filled depends on Type, and the rest keep their
        /// defaults: arrays and strings null, numbers 0.
        /// </summary>
        public class cPack
        {
            public eRemotePackType Type;
            public int Build;

            public string PortName;
            public int BaudRate;
            public Parity Parity;
            public StopBits StopBits;
            public int DataBits;
            public int WaitTimeout;

            public string PrinterName;

            /// <summary>
            /// Null when the packet gave a length of zero or less, or for SendToPort, which has no
            /// start sequence.
            /// </summary>
            public byte[] WaitStartResponseSequence;
            public byte[] WaitEndResponseSequence;

            public byte[] Content;

            public string FileName;

            /// <summary>
            /// Created for every pack, though only PrintReport loads content into it.
            /// </summary>
            public DataDynamics.ActiveReports.Document.Document ReportDocument = new DataDynamics.ActiveReports.Document.Document();
        }

        #endregion
    }
}
