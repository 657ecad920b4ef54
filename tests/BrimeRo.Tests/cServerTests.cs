/*
 * Checks the server's simple commands: ping, version, running a file from the program folder, the
 * debug mode skip and a packet cut short. Each test deletes MarkFile and writes a script that
 * appends a line to it, so a run shows as the file appearing or growing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace BrimeRo.Tests
{
    public class cServerTests : cTestBase
    {
        /// <summary>
        /// file that the script of the program's folder leaves behind, a line each run
        /// </summary>
        readonly string MarkFile = Path.Combine(AppPath, "executed.txt");

        public cServerTests()
        {
            string Script = Path.Combine(AppPath, "mark.sh");

            File.Delete(MarkFile);
            File.WriteAllText(Script, string.Format("#!/bin/sh\necho run >> '{0}'\n", MarkFile));
            // The script must be executable for the server to start it.
            Process.Start("chmod", "+x " + Script).WaitForExit();
        }

        [Fact]
        public void PingAnswersPong()
        {
            Assert.Equal("<PONG />\n", Encoding.UTF8.GetString(Send(Packet(cServer.eRemotePackType.Ping, Writer => { }))));
        }

        [Fact]
        public void GetVersionAnswersMajorMinorAndBuild()
        {
            byte[] Response = Send(Packet(cServer.eRemotePackType.GetVersion, Writer => { }));
            Version AssemblyVersion = typeof(cServer).Assembly.GetName().Version;

            // Three Int32 values of four bytes each, major, minor and build, read back with
            // BitConverter at offsets 0, 4 and 8.
            Assert.Equal(12, Response.Length);
            Assert.Equal(new[] { AssemblyVersion.Major, AssemblyVersion.Minor, AssemblyVersion.Build },
                Enumerable.Range(0, 3).Select(Index => BitConverter.ToInt32(Response, Index * 4)));
        }

        [Fact]
        public void ExecuteFileRunsOnlyTheFileNameInTheProgramFolder()
        {
            Send(Packet(cServer.eRemotePackType.ExecuteFile, Writer => Writer.Write("mark.sh")));
            WaitUntil(() => File.Exists(MarkFile), "the script's mark");

            // folder parts are left out
            Send(Packet(cServer.eRemotePackType.ExecuteFile, Writer => Writer.Write("../../elsewhere/mark.sh")));
            // A second line shows the path with folders still ran mark.sh from the program folder.
            WaitUntil(() => File.ReadAllLines(MarkFile).Length == 2, "the script's second mark");
        }

        [Fact]
        public void ExecuteFileLogsAMissingFile()
        {
            Send(Packet(cServer.eRemotePackType.ExecuteFile, Writer => Writer.Write("missing.sh")));

            WaitForLog("Erro ao executar ficheiro missing.sh. Ficheiro não encontrado");
        }

        [Fact]
        public void ExecuteFileIsSkippedInDebugMode()
        {
            Global.DebugMode = true;

            Send(Packet(cServer.eRemotePackType.ExecuteFile, Writer => Writer.Write("mark.sh")));

            WaitForLog("Debug mode e sem sugestão de cartão");
            // The pause gives a wrongly started script time to write its mark before the check.
            Thread.Sleep(1000);
            Assert.False(File.Exists(MarkFile));
        }

        [Fact]
        public void CutShortPacketIsLoggedAndGetsNoAnswer()
        {
            // 20 sits where the port name's length prefix goes, but only one byte, 65, follows, so
            // the packet ends early and no answer comes back.
            byte[] Response = Send(new byte[] { (byte)cServer.eRemotePackType.SendToPort, 20, 65 });

            Assert.Empty(Response);
            WaitForLog("Pacote recebido inválido.");
        }
    }
}
