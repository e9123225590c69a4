/*
 * Holds the program's version, as the project file sets it, for the window title.
 */
using System.Reflection;

namespace AT_RO_Helper.Utils
{
    internal static class AppConfig
    {
        public static readonly string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
    }
}
