/*
 * Returns the directory containing the executing assembly's file, which serves as the application
 * folder.
 */
using System.IO;
using System.Reflection;

namespace Utility {
    public static class ApplicationPath {
        public static string GetCurrent() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }
}
