using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Hell_s_House
{
    /// <summary>
    /// Keeps the settings in a file under the user's application data folder: loaded at start when it
    /// is there, written on request.
    /// </summary>
    public class StorageManager
    {
        XmlSerializer serializer = new XmlSerializer(typeof(Settings));

        public Settings settings = new Settings();

        static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Hell_s_House", "settings.xml"); }
        }

        public StorageManager()
        {
            if (File.Exists(FilePath))
            {
                using (FileStream stream = File.OpenRead(FilePath))
                    settings = (Settings)serializer.Deserialize(stream);
            }
        }

        public void requestsavesettings(Settings settings, PlayerIndex player)
        {
            this.settings = settings;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream stream = File.Create(FilePath))
                serializer.Serialize(stream, settings);
        }
    }
}
