using System.IO;

namespace DSSaveEditor
{
    internal class Util
    {
        /// <summary>
        /// The editor's own folder under the system's temp folder.
        /// </summary>
        public static string GetTempFolder()
        {
            return Path.Combine(Path.GetTempPath(), "DSSaveEditor");
        }
    }
}
