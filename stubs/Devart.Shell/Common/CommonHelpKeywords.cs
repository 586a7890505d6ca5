// Stand-in for the shell framework's help keyword tables: keyword -> help-file index and
// keyword -> web help topic, filled by the modules and read by the help service.
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Common
{
    public static partial class CommonHelpKeywords
    {
        static readonly Hashtable keywords = new Hashtable();
        static readonly Dictionary<string, string> webKeywords = new Dictionary<string, string>();

        public static void AddKeywordTable(Hashtable table)
        {
            lock (keywords)
                foreach (DictionaryEntry entry in table)
                    keywords[entry.Key] = entry.Value;
        }

        public static void AddWebKeywordTable(Dictionary<string, string> table)
        {
            lock (webKeywords)
                foreach (var entry in table)
                    webKeywords[entry.Key] = entry.Value;
        }

        public static object GetHelpIndex(string keyword)
        {
            lock (keywords)
                return keyword == null ? null : keywords[keyword];
        }

        public static string GetWebTopic(string keyword)
        {
            lock (webKeywords)
                return keyword != null && webKeywords.TryGetValue(keyword, out string topic) ? topic : null;
        }
    }
}
