using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AssemblyFixture(typeof(BrimeRo.Tests.cServerFixture))]

namespace BrimeRo.Tests
{
    /// <summary>
    /// the server that the tests send packets to, with Global set up as the start sets it
    /// </summary>
    public class cServerFixture : IDisposable
    {
        /// <summary>
        /// Every test talks to this one server, since the assembly fixture starts it once.
        /// </summary>
        public const int PortNumber = 3001;

        readonly cServer Server = new cServer();

        public cServerFixture()
        {
            Global.Config = new cConfig();
            Global.Resource = new ResourceTools.cResource(Global.Config.Culture);
            Global.Config.PortNumber = PortNumber;

            Server.Start();

            // This has no timeout, so if the server never reports Running the whole run waits
            // here.
            while (!Server.Running)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            Server.Stop(true);
        }
    }

    /// <summary>
    /// each test starts with the simple log, no debug mode and an empty log queue
    /// </summary>
    public class cTestBase
    {
        protected static readonly string AppPath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// log lines read from the queue by this test
        /// </summary>
        readonly List<string> LogLines = new List<string>();

        /// <summary>
        /// This runs before every test. It resets the settings that tests change and drains the log
        /// left by earlier tests.
        /// </summary>
        public cTestBase()
        {
            Global.Config.LogType = eLogType.Simple;
            Global.DebugMode = false;

            cServer.cLog Log;
            while (cServer.cqLog.TryDequeue(out Log))
            {
            }
        }

        /// <summary>
        /// a packet: its type, then the fields written by WriteFields
        /// </summary>
        protected static byte[] Packet(cServer.eRemotePackType Type, Action<BinaryWriter> WriteFields)
        {
            MemoryStream Content = new MemoryStream();
            BinaryWriter Writer = new BinaryWriter(Content);

            Writer.Write((byte)Type);
            WriteFields(Writer);
            return Content.ToArray();
        }

        /// <summary>
        /// send a packet as a remote client and return the answer
        /// </summary>
        protected static byte[] Send(byte[] Packet, int PortNumber = cServerFixture.PortNumber)
        {
            using (TcpClient Client = new TcpClient("127.0.0.1", PortNumber))
            {
                MemoryStream Response = new MemoryStream();

                // Thirty seconds is longer than WaitUntil's 20 s and the serial timeouts used. If
                // the server stays silent, CopyTo then fails instead of hanging.
                Client.ReceiveTimeout = 30000;
                Client.GetStream().Write(Packet, 0, Packet.Length);
                // Shutting the sending side marks the end of the packet, since its last field may
                // have no length. CopyTo then reads until the server closes.
                Client.Client.Shutdown(SocketShutdown.Send);
                Client.GetStream().CopyTo(Response);
                return Response.ToArray();
            }
        }

        /// <summary>
        /// It polls every 50 ms and fails after 20 s, with What in the message.
        /// </summary>
        protected static void WaitUntil(Func<bool> Condition, string What)
        {
            Stopwatch WaitTime = Stopwatch.StartNew();

            while (!Condition())
            {
                Assert.True(WaitTime.ElapsedMilliseconds < 20000, "Timed out waiting for " + What);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// wait for a log line that contains the text
        /// </summary>
        protected void WaitForLog(string Text)
        {
            // Dequeued lines stay in LogLines, so a line read while waiting for another text still
            // counts for a later call.
            WaitUntil(() =>
            {
                cServer.cLog Log;
                while (cServer.cqLog.TryDequeue(out Log))
                    LogLines.Add(Log.Text);

                return LogLines.Any(Line => Line.Contains(Text));
            }, "the log line \"" + Text + "\"");
        }
    }
}
