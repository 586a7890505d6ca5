// Stand-in for the shell framework's options service: editing a group (kept or dropped at the
// end) and the user's values kept in a plain file per group ("name=value" lines) in UserFolder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell.Common.OptionGroup;

namespace Devart.Shell
{
    public partial class OptionsService
    {
        readonly Dictionary<string, Dictionary<string, object>> edits = new Dictionary<string, Dictionary<string, object>>();

        public static string UserFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MySqlStudio", "Options");

        public object GetValue(string groupName, string name) => GetOptionGroup(groupName)?.GetValue(name);

        public IOptionGroup StartEditGroup(string name)
        {
            var group = GetOptionGroup(name);
            if (group != null)
                edits[name] = new Dictionary<string, object>(group.Values);
            return group;
        }

        public void FinishEditGroup(string name, bool apply)
        {
            if (!edits.TryGetValue(name, out var saved))
                return;
            edits.Remove(name);
            var group = GetOptionGroup(name);
            if (apply)
            {
                Directory.CreateDirectory(UserFolder);
                File.WriteAllLines(FileOf(name), group.Values.Where(v => v.Value != null)
                    .Select(v => v.Key + "=" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
            }
            else
            {
                group.Values.Clear();
                foreach (var value in saved)
                    group.Values[value.Key] = value.Value;
            }
        }

        static string FileOf(string name) => Path.Combine(UserFolder, name + ".options");

        static void Load(string name, OptionGroup group)
        {
            if (!File.Exists(FileOf(name)))
                return;
            foreach (var line in File.ReadAllLines(FileOf(name)))
            {
                int i = line.IndexOf('=');
                if (i <= 0)
                    continue;
                string key = line.Substring(0, i), text = line.Substring(i + 1);
                var type = group.GetValue(key)?.GetType() ?? typeof(string);
                try
                {
                    group.SetValue(key, type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    Common.Tracer.WriteLine(ex.ToString());
                }
            }
        }
    }
}
