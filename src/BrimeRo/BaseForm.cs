/*
 * Base window whose constructor first loads a configuration and then builds a resource object for
 * that configuration's culture, so each derived form gets both fields.
 */
using System.Windows.Forms;

namespace BrimeRo
{
    public class BaseForm : Form
    {
        #region " Atributes "

        public ResourceTools.cResource Resource;
        public cConfig Config;

        #endregion

        #region " Constructor "

        public BaseForm()
        {
            Config = new cConfig();

            // create a resource object for the configured culture
            Resource = new ResourceTools.cResource(Config.Culture);
        }

        #endregion
    }
}
