using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BrimeRo
{
    public class MainForm : BaseForm
    {
        #region " Atributes "

        /// <summary>
        /// log lines
        /// </summary>
        readonly TextBox LogTextBox = new TextBox();

        /// <summary>
        /// server of the remote clients
        /// </summary>
        readonly cServer Server = new cServer();

        /// <summary>
        /// log file
        /// </summary>
        readonly string LogFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Log.txt";

        #endregion

        #region " Constructor "

        /// <summary>
        /// class constructor
        /// </summary>
        public MainForm()
        {
            Global.Config = Config;
            Global.Resource = Resource;

            Text = Resource.GetString("MainTitle");

            LogTextBox.ReadOnly = true;
            LogTextBox.Multiline = true;
            LogTextBox.ScrollBars = ScrollBars.Vertical;
            LogTextBox.Dock = DockStyle.Fill;
            LogTextBox.Font = new Font(Config.FontName, Config.FontSize, (FontStyle)Config.FontStyle);
            Controls.Add(LogTextBox);

            // empty the log queue
            Timer LogTimer = new Timer();
            LogTimer.Tick += (sender, e) => ShowLog();
            LogTimer.Start();

            Load += (sender, e) => Server.Start();

            FormClosing += (sender, e) =>
            {
                // a close by the user is the manual stop
                Server.Stop(e.CloseReason == CloseReason.UserClosing);

                ShowLog();
            };
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// show the queued log entries and save them when configured
        /// </summary>
        void ShowLog()
        {
            StringBuilder Lines = new StringBuilder();
            cServer.cLog Log;

            while (cServer.cqLog.TryDequeue(out Log))
                Lines.AppendLine((Log.Date == null) ? Log.Text : string.Format("{0} {1}", Log.Date, Log.Text));

            if (Lines.Length == 0)
                return;

            LogTextBox.AppendText(Lines.ToString());

            if (Config.SaveLog)
                File.AppendAllText(LogFile, Lines.ToString());
        }

        #endregion
    }
}
