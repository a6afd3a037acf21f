/*
 * Holds program settings. Setting carries built-in version values and defaults, and Configuration
 * reads config.json from a given folder into its own Setting. Only language_setting and
 * riftcat_setting come from the file; the version fields keep their constructor values.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace GALDANIA
{
    class Setting
    {
        public int main_version;
        public int second_version;
        public String version_date;
        public int language_setting;
        public int riftcat_setting;

        public Setting()
        {
            this.main_version = 0;
            this.second_version = 11;
            this.version_date = "20171013";
            // This stays -1 until a ReadConfig call succeeds.
            this.language_setting = -1;
            this.riftcat_setting = 0;
        }
    }


    class Configuration
    {
        public String forderpath;
        public String path;
        public Setting setting = new Setting();

        public Configuration(String forderpath)
        {
            this.forderpath = forderpath;
            this.path = forderpath + @"/config.json";
        }

        /// <summary>
        /// Throws if the file is missing or the JSON is invalid. The reader is closed either way.
        /// </summary>
        public void ReadConfig()
        {
            using (StreamReader reader = File.OpenText(path))
            {
                JObject o = JObject.Parse(reader.ReadToEnd());

                // Each value is cast to int, which throws when the key is missing or not numeric.
                // Because language_setting is written first, a bad riftcat_setting leaves the new
                // language value next to the previous riftcat value.
                setting.language_setting = (int)o["language_setting"];
                setting.riftcat_setting = (int)o["riftcat_setting"];
            }
        }
    }
}
