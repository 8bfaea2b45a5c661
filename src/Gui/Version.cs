using System.Reflection;

namespace Gui
{
    public static class Version
    {
        public static string MyAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
