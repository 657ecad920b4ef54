/*
 * Runs a real MainForm on its own STA thread, pings its server and checks the log in both the text
 * box and Log.txt, including the lines written on closing.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BrimeRo.Tests
{
    public class cMainFormTests : cTestBase
    {
        [Fact]
        public void MainFormRunsTheServerAndShowsAndSavesItsLog()
        {
            string LogFile = Path.Combine(AppPath, "Log.txt");
            MainForm Form = null;
            Thread WindowThread = new Thread(() =>
            {
                Form = new MainForm();
                Application.Run(Form);
            });

            File.Delete(LogFile);
            WindowThread.SetApartmentState(ApartmentState.STA);
            WindowThread.Start();
            // ShowLog writes the file only when queued lines exist and SaveLog is on, and by then
            // Form is assigned and its server started.
            WaitUntil(() => File.Exists(LogFile), "the log file");

            Send(Packet(cServer.eRemotePackType.Ping, Writer => { }), Form.Config.PortNumber);

            WaitUntil(() => File.ReadAllText(LogFile).Contains("Comando recebido: Ping."), "the ping in the log file");
            Assert.Contains("Comando recebido: Ping.", (string)Form.Invoke(new Func<string>(() => Form.Controls[0].Text)));

            // Close runs FormClosing, which stops the server as a manual stop and flushes the last
            // lines before Application.Run returns.
            Form.Invoke(new Action(Form.Close));
            WindowThread.Join();

            Assert.Contains("Paragem manual", File.ReadAllText(LogFile));
            Assert.Contains("Parado", File.ReadAllText(LogFile));
        }
    }
}
