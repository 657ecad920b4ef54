/*
 * Sends serial port packets to the server and checks the answers, the logged traffic, the timeout,
 * a missing port and a client that drops its connection. Each packet asks the server to read from
 * the device until an end sequence arrives or the wait timeout passes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace BrimeRo.Tests
{
    /// <summary>
    /// packets to the echo device of stubs/host.sh
    /// </summary>
    public class cSerialPortTests : cTestBase
    {
        const string PortName = "/tmp/BrimeRo/ttyS0";

        /// <summary>
        /// the fields of a serial port packet from the port name to the wait timeout
        /// </summary>
        static void WritePortSettings(BinaryWriter Writer, string Name, int WaitTimeout)
        {
            // Field order: port name as a length-prefixed string, baud rate, parity byte, data
            // bits, stop bits byte, then the wait timeout in milliseconds.
            Writer.Write(Name);
            Writer.Write(9600);
            Writer.Write((byte)Parity.None);
            Writer.Write(8);
            Writer.Write((byte)StopBits.One);
            Writer.Write(WaitTimeout);
        }

        static byte[] SendToPortPacket(string Name, int WaitTimeout, string WaitEnd, string Content)
        {
            return Packet(cServer.eRemotePackType.SendToPort, Writer =>
            {
                WritePortSettings(Writer, Name, WaitTimeout);
                // The end sequence's length goes first and its bytes come before the content, so
                // "!" with "OK!" gives 1 and then the bytes of "!OK!".
                Writer.Write(WaitEnd.Length);
                Writer.Write(Encoding.ASCII.GetBytes(WaitEnd + Content));
            });
        }

        [Fact]
        public void SendToPortAnswersWhatTheDeviceSendsUpToTheEndSequence()
        {
            Global.Config.LogType = eLogType.Extended;

            Assert.Equal("OK!", Encoding.ASCII.GetString(Send(SendToPortPacket(PortName, 2000, "!", "OK!"))));
            // Extended logging writes the bytes through ConvertByteArrayToSequence, so "OK!"
            // appears as 79,75,33.
            WaitForLog("Serial Port: sending '79,75,33'");
            WaitForLog("Serial Port: received '79,75,33'");
        }

        [Fact]
        public void SendToPortExtendedWaitsForTheStartAndEndSequences()
        {
            Global.Config.LogType = eLogType.Full;

            byte[] Response = Send(Packet(cServer.eRemotePackType.SendToPortExtended, Writer =>
            {
                // After a leading int of 1 and the port settings come the start and end sequences,
                // each as an int length and its bytes; the answer runs from '<' to '>'.
                Writer.Write(1);
                WritePortSettings(Writer, PortName, 2000);
                Writer.Write(1);
                Writer.Write((byte)'<');
                Writer.Write(1);
                Writer.Write((byte)'>');
                Writer.Write(Encoding.ASCII.GetBytes("<run>"));
            }));

            Assert.Equal("<run>", Encoding.ASCII.GetString(Response));
            WaitForLog("SP: Programa a começar...");
            WaitForLog("SP: Programa terminado");
            WaitForLog("SP: timeout=2000");
        }

        [Fact]
        public void EndSequenceThatNeverComesTimesOut()
        {
            Stopwatch WaitTime = Stopwatch.StartNew();

            Send(SendToPortPacket(PortName, 1000, "!", "no end"));

            // No '!' ever arrives, so the read lasts at least the 1000 ms timeout; the expected
            // message uses the runtime's own TimeoutException text.
            Assert.InRange(WaitTime.ElapsedMilliseconds, 1000, 10000);
            WaitForLog(string.Format("Erro ao enviar para porta série {0}. Erro: {1}", PortName, new TimeoutException().Message));
        }

        [Fact]
        public void MissingPortIsLogged()
        {
            Send(SendToPortPacket("/tmp/BrimeRo/ttyMissing", 1000, "!", "OK!"));

            WaitForLog("Erro ao enviar para porta série /tmp/BrimeRo/ttyMissing.");
        }

        [Fact]
        public void ClientGoneBeforeTheAnswerLeavesTheServerRunning()
        {
            using (TcpClient Client = new TcpClient("127.0.0.1", cServerFixture.PortNumber))
            {
                byte[] SlowPacket = SendToPortPacket(PortName, 1000, "!", "no end");

                Client.GetStream().Write(SlowPacket, 0, SlowPacket.Length);
                // Waiting for this line means the server is already waiting on the device when the
                // connection is reset.
                WaitForLog("Comando recebido: SendToPort.");

                // reset the connection while the device is waited for
                Client.LingerState = new LingerOption(true, 0);
            }

            // A ping answered after the reset shows the server still accepts clients.
            Assert.Equal("<PONG />\n", Encoding.UTF8.GetString(Send(Packet(cServer.eRemotePackType.Ping, Writer => { }))));
        }
    }
}
