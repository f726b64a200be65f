namespace CyraRa.Utility
{
    using System.Reflection;
    using System.Windows.Forms;

    public class ResourcesAssembly
    {
        /// <summary>
        /// Loads BBT.Resources.dll from the startup folder every time this property is read.
        /// LoadFrom throws if the file is missing.
        /// </summary>
        public static Assembly instance
        {
            get
            {
                return Assembly.LoadFrom(string.Format("{0}\\BBT.Resources.dll", Application.StartupPath));
            }
        }
    }
}
