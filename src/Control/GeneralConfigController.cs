/*
 * Loads and saves the general settings in GeneralConfig.xml beside the executable through
 * XmlSerializer. The last successful read is kept in a static cache until the next save.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AutoFtp.Model;

namespace AutoFtp.Control
{
    internal static class GeneralConfigController
    {
        private const string ConfigXmlFile = "GeneralConfig.xml";


        /// <summary>
        /// Set only after a successful read of an existing file. The missing-file and error
        /// fallbacks are not cached, so each call tries the file again.
        /// </summary>
        private static GeneralConfig _cachedConfig;

        /// <summary>
        /// Gets the general config. Will always return a value.
        /// </summary>
        public static GeneralConfig GetConfig()
        {
            if (_cachedConfig != null)
            {
                return _cachedConfig;
            }

            try
            {
                var configFilePath = GetConfigFilePath();
                if (!File.Exists(configFilePath))
                {
                    return new GeneralConfig(false);
                }

                _cachedConfig = GetDataFromFile(configFilePath);
                return _cachedConfig;
            }
            catch
            {
                // Any read or parse error yields OnlyLogErrors false instead of throwing.
                return new GeneralConfig(false);
            }
        }

        public static void SaveConfig(GeneralConfig save)
        {
            SaveToFile(GetConfigFilePath(), save);
            // Cleared instead of set to the saved object, so the next GetConfig reads back what
            // was actually written.
            _cachedConfig = null;
        }

        private static string GetConfigFilePath()
        {
            return Path.Combine(Application.StartupPath, ConfigXmlFile);
        }


        private static void SaveToFile(string fileName, GeneralConfig data)
        {
            var writer = new XmlTextWriter(fileName, Encoding.Default) { Formatting = Formatting.Indented };
            var serializer = new XmlSerializer(typeof(GeneralConfig));
            serializer.Serialize(writer, data);
            writer.Close();
        }

        private static GeneralConfig GetDataFromFile(string fileName)
        {
            using (var reader = new XmlTextReader(fileName) { XmlResolver = null })
            {
                var serializer = new XmlSerializer(typeof(GeneralConfig));
                return (GeneralConfig)serializer.Deserialize(reader);
            }
        }
    }
}
