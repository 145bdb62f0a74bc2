using System;
using System.Collections.Generic;
using System.IO;

namespace ReadWriteIniFile
{
    /// <summary>
    /// Reads and writes single keys of an INI file as the Windows profile functions do: section
    /// and key names match regardless of case, and every other line of the file is kept.
    /// </summary>
    public static class IniFileHelper
    {
        /// <summary>
        /// Returns the value after key= in [section], with surrounding spaces trimmed, or
        /// defaultValue where the file, the section or the key is missing.
        /// </summary>
        public static string ReadValue(string section, string key, string fileName, string defaultValue)
        {
            if (!File.Exists(fileName))
            {
                return defaultValue;
            }
            string[] lines = File.ReadAllLines(fileName);
            int sectionEnd;
            int index = findKey(lines, section, key, out sectionEnd);
            if (index < 0)
            {
                return defaultValue;
            }
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets key in [section] to value: replaces the key's line, else adds the key at the end
        /// of the section, else adds the section at the end of the file, which is created where
        /// it is missing.
        /// </summary>
        /// <returns>False where the file cannot be written.</returns>
        public static bool WriteValue(string section, string key, string value, string fileName)
        {
            try
            {
                List<string> lines = new List<string>();
                if (File.Exists(fileName))
                {
                    lines.AddRange(File.ReadAllLines(fileName));
                }
                int sectionEnd;
                int index = findKey(lines, section, key, out sectionEnd);
                string entry = key + "=" + value;
                if (index >= 0)
                {
                    lines[index] = entry;
                }
                else if (sectionEnd >= 0)
                {
                    lines.Insert(sectionEnd, entry);
                }
                else
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                File.WriteAllText(fileName, string.Join("\r\n", lines) + "\r\n");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the index of the key's line in the first [section], or -1. sectionEnd is the
        /// index after the section's last line that is not blank, or -1 where there is no such
        /// section.
        /// </summary>
        private static int findKey(IList<string> lines, string section, string key, out int sectionEnd)
        {
            bool inSection = false;
            sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    if (inSection)
                    {
                        return -1;
                    }
                    int close = line.IndexOf(']');
                    inSection = close > 0 && string.Equals(line.Substring(1, close - 1).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (inSection && line != "")
                {
                    sectionEnd = i + 1;
                    int equals = line.IndexOf('=');
                    if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
