using System;
using System.IO;

namespace Codice.Utils
{
    /// <summary>
    /// Locates the files kept in the user's configuration folder.
    /// </summary>
    public class UserConfigFolder
    {
        /// <summary>
        /// Gets the full path of the file in the user's configuration
        /// folder, creating the folder if it is missing.
        /// </summary>
        public static string GetConfigFile(string fileName)
        {
            // ApplicationData is the per-user application data folder, so each user gets their own
            // settings.
            string folder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                CONFIG_FOLDER);

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            // If fileName is rooted, Path.Combine returns it unchanged and the folder is ignored.
            return Path.Combine(folder, fileName);
        }

        const string CONFIG_FOLDER = "codice";
    }
}
