using System.IO;
using System.Reflection;

namespace App
{
    internal static class FILE
    {
        /// <summary>
        /// The folder the running program was started from.
        /// </summary>
        internal static string GetAssemblyLocation()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
