using System.Collections.Generic;
using System.Text;

namespace BrimeRo
{
    public static class Global
    {
        #region " Atributes "

        /// <summary>
        /// the program's configuration
        /// </summary>
        public static cConfig Config;

        /// <summary>
        /// the program's texts
        /// </summary>
        public static ResourceTools.cResource Resource;

        /// <summary>
        /// started with /debug: files are not executed and printer content is logged readable
        /// </summary>
        public static bool DebugMode;

        #endregion

        #region " Methods "

        /// <summary>
        /// bytes as decimal values separated by commas
        /// </summary>
        public static string ConvertByteArrayToSequence(byte[] Content)
        {
            return (Content == null) ? "" : string.Join(",", Content);
        }

        /// <summary>
        /// copy of the bytes with each control code, except CR and LF, written as &lt;code&gt;
        /// </summary>
        public static byte[] SetDebugArray(byte[] Content)
        {
            List<byte> DebugContent = new List<byte>();

            foreach (byte Code in Content)
            {
                if (Code < 32 && Code != 13 && Code != 10)
                    DebugContent.AddRange(Encoding.ASCII.GetBytes(string.Format("<{0}>", Code)));
                else
                    DebugContent.Add(Code);
            }

            return DebugContent.ToArray();
        }

        #endregion
    }
}
