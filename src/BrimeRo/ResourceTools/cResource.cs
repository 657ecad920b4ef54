using System.Reflection;
using System.Resources;

namespace ResourceTools
{
    public class cResource
    {
        #region " Atributes "

        /// <summary>
        /// resources of the culture
        /// </summary>
        readonly ResourceManager ResourceManager;

        #endregion

        #region " Constructor "

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="Culture">culture name, as pt-PT</param>
        public cResource(string Culture)
        {
            Assembly ResourceAssembly = Assembly.GetExecutingAssembly();

            ResourceManager = new ResourceManager(string.Format("{0}.Resources.{1}", ResourceAssembly.GetName().Name, Culture), ResourceAssembly);
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// get a text of the culture
        /// </summary>
        public string GetString(string Name)
        {
            return ResourceManager.GetString(Name);
        }

        /// <summary>
        /// get a text of the culture formated with the parameters
        /// </summary>
        public string GetFormatedString(string Name, params object[] Parameters)
        {
            return string.Format(GetString(Name), Parameters);
        }

        #endregion
    }
}
