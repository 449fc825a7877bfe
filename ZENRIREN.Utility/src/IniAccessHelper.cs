using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// Reads and writes "key=value" entries under "[section]" headers of an ini file, in managed
    /// code so that it also runs on Mono. Section and key names match without regard to case.
    /// </summary>
    public static class IniAccessHelper
    {
        /// <summary>
        /// The value of key in section, or def when the file, the section or the key is missing.
        /// </summary>
        public static string GetString(string file, string section, string key, string def)
        {
            file = LocalPath(file);
            if (!File.Exists(file))
            {
                return def;
            }

            var inSection = false;
            foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
            {
                var text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    inSection = IsSection(text, section);
                    continue;
                }

                string name, value;
                if (inSection && Split(text, out name, out value) &&
                    name.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }

            return def;
        }

        /// <summary>
        /// Sets key in section to value, adding the section, the key or the file when missing.
        /// </summary>
        public static void WriteString(string file, string section, string key, string value)
        {
            file = LocalPath(file);
            var lines = File.Exists(file)
                ? new List<string>(File.ReadAllLines(file, Encoding.UTF8))
                : new List<string>();

            var sectionAt = -1;
            var insertAt = -1;
            for (var i = 0; i < lines.Count; i++)
            {
                var text = lines[i].Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    if (sectionAt >= 0)
                    {
                        break;
                    }
                    if (IsSection(text, section))
                    {
                        sectionAt = i;
                        insertAt = i + 1;
                    }
                    continue;
                }

                if (sectionAt < 0)
                {
                    continue;
                }

                string name, old;
                if (Split(text, out name, out old) && name.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = key + "=" + value;
                    Save(file, lines);
                    return;
                }
                if (text.Length > 0)
                {
                    insertAt = i + 1;
                }
            }

            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            Save(file, lines);
        }

        private static bool IsSection(string text, string section)
        {
            return text.Substring(1, text.Length - 2).Trim().Equals(section, StringComparison.OrdinalIgnoreCase);
        }

        private static bool Split(string text, out string name, out string value)
        {
            name = value = null;
            var index = text.IndexOf('=');
            if (index <= 0 || text.StartsWith(";"))
            {
                return false;
            }
            name = text.Substring(0, index).Trim();
            value = text.Substring(index + 1).Trim();
            return true;
        }

        private static void Save(string file, List<string> lines)
        {
            var dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllLines(file, lines, new UTF8Encoding(false));
        }

        /// <summary>
        /// Callers write paths with backslashes ("pp\settings.ini"); on Mono they become the
        /// platform's separator.
        /// </summary>
        private static string LocalPath(string file)
        {
            return file.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
