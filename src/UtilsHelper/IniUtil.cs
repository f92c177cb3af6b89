/*
 * Every call reads the whole file again and works on its lines, and each write rewrites the whole
 * file. Nothing is cached between calls, so edits made to the file in between are picked up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using 销量与排名;

namespace UtilsHelper
{
    /// <summary>
    /// Reads and writes key=value lines under [section] headers of config.ini in the personal
    /// folder.
    /// </summary>
    class IniUtil
    {
        private readonly string iniPath = Utility.getPersonalPath() + "config.ini";

        /// <summary>
        /// The value of key in section, or "" when there is none.
        /// </summary>
        public string ReadValue(string section, string key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            // The value is everything after the first '=': the line "a=b=c" read with key "a"
            // gives "b=c".
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1);
        }

        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                // The whole line is replaced, so any indentation or spacing the old line had is
                // lost.
                lines[index] = key + "=" + value;
            }
            else
            {
                // A new key goes straight after its section header, becoming the first key there.
                // A missing section is appended at the end of the file together with the key.
                int sectionIndex = lines.IndexOf("[" + section + "]");
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionIndex = lines.Count - 1;
                }
                lines.Insert(sectionIndex + 1, key + "=" + value);
            }
            File.WriteAllLines(iniPath, lines);
        }

        private List<string> ReadLines()
        {
            // A missing file reads as no lines, so the first WriteValue creates it.
            return File.Exists(iniPath) ? File.ReadAllLines(iniPath).ToList() : new List<string>();
        }

        /// <summary>
        /// Any line starting with '[' switches the current section. Matching on "key=" keeps "name"
        /// from matching "name2=x". With duplicate keys, the first one wins.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    inSection = line == "[" + section + "]";
                }
                else if (inSection && line.StartsWith(key + "="))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
