using System.IO;

namespace FortniteDemoObserver
{
    internal class IniFile
    {
        private readonly string[] lines;

        public IniFile(string path)
        {
            lines = File.ReadAllLines(path);
        }

        /// <summary>
        /// Gives the value of the key inside the section, or null when the section has no such key.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            string current = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2);
                else if (current == section && equals > 0 && line.Substring(0, equals).Trim() == key)
                    return line.Substring(equals + 1).Trim();
            }
            return null;
        }
    }
}
