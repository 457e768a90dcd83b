// Replacement for the CommandLineParser 1.x API (CommandLineParser.ParseArguments, Option,
// HelpOption, HelpText, HeadingInfo, CopyrightInfo) that the heat-pump program uses to read
// its switches. Own small parser: "-t value", "-tvalue", "--name value", "--name=value";
// bool fields are switches without a value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CommandLine
{
    /// <summary>Marks a field or property as a switch with a short and a long name.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OptionAttribute : Attribute
    {
        public OptionAttribute(string shortName, string longName) { ShortName = shortName; LongName = longName; }
        public string ShortName { get; }
        public string LongName { get; }
        public bool Required { get; set; }
        public string HelpText { get; set; }
    }

    /// <summary>Marks the method that returns the help text; its switch shows that text.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class HelpOptionAttribute : Attribute
    {
        public HelpOptionAttribute() : this("h", "help") { }
        public HelpOptionAttribute(string shortName, string longName) { ShortName = shortName; LongName = longName; }
        public string ShortName { get; }
        public string LongName { get; }
        public string HelpText { get; set; }
    }

    public class CommandLineParser
    {
        private readonly TextWriter helpWriter;

        public CommandLineParser() : this(Console.Out) { }
        public CommandLineParser(TextWriter helpWriter) { this.helpWriter = helpWriter; }

        /// <summary>
        /// Sets the options' members from the arguments. False when an argument is unknown or
        /// lacks its value, when a required switch is missing (the others are still set), or
        /// when help was asked for (the help text is then written).
        /// </summary>
        public bool ParseArguments(string[] args, object options) => ParseArguments(args, options, helpWriter);

        public bool ParseArguments(string[] args, object options, TextWriter writer)
        {
            var type = options.GetType();
            var members = type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(m => new { Member = m, Option = m.GetCustomAttribute<OptionAttribute>() })
                .Where(x => x.Option != null && (x.Member is FieldInfo || x.Member is PropertyInfo)).ToList();
            var help = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(m => new { Method = m, Option = m.GetCustomAttribute<HelpOptionAttribute>() })
                .FirstOrDefault(x => x.Option != null);
            var seen = new HashSet<MemberInfo>();
            bool ok = true;

            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                string name, inlineValue = null;
                bool isLong;
                if (arg.StartsWith("--", StringComparison.Ordinal) && arg.Length > 2)
                {
                    isLong = true;
                    name = arg.Substring(2);
                    int eq = name.IndexOf('=');
                    if (eq >= 0) { inlineValue = name.Substring(eq + 1); name = name.Substring(0, eq); }
                }
                else if (arg.StartsWith("-", StringComparison.Ordinal) && arg.Length > 1)
                {
                    isLong = false;
                    name = arg.Substring(1, 1);
                    if (arg.Length > 2) inlineValue = arg.Substring(2);
                }
                else { ok = false; continue; }

                if (help != null && (isLong ? name == help.Option.LongName : name == help.Option.ShortName))
                {
                    writer?.Write(Convert.ToString(help.Method.Invoke(options, null)));
                    return false;
                }

                var match = members.FirstOrDefault(m => isLong ? m.Option.LongName == name : m.Option.ShortName == name);
                if (match == null) { ok = false; continue; }
                var memberType = match.Member is FieldInfo f ? f.FieldType : ((PropertyInfo)match.Member).PropertyType;
                object value;
                if (memberType == typeof(bool))
                {
                    value = inlineValue == null || !string.Equals(inlineValue, "false", StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    if (inlineValue == null)
                    {
                        if (i + 1 >= args.Length) { ok = false; continue; }
                        inlineValue = args[++i];
                    }
                    try { value = Convert.ChangeType(inlineValue, memberType, System.Globalization.CultureInfo.InvariantCulture); }
                    catch (Exception) { ok = false; continue; }
                }
                if (match.Member is FieldInfo field) field.SetValue(options, value);
                else ((PropertyInfo)match.Member).SetValue(options, value, null);
                seen.Add(match.Member);
            }

            if (members.Any(m => m.Option.Required && !seen.Contains(m.Member))) ok = false;
            return ok;
        }
    }
}

namespace CommandLine.Text
{
    public class HeadingInfo
    {
        private readonly string program, version;
        public HeadingInfo(string program) : this(program, null) { }
        public HeadingInfo(string program, string version) { this.program = program; this.version = version; }
        public override string ToString() => string.IsNullOrEmpty(version) ? program : program + " " + version;
        public static implicit operator string(HeadingInfo info) => info.ToString();
    }

    public class CopyrightInfo
    {
        private readonly string author;
        private readonly int year;
        public CopyrightInfo(string author, int year) { this.author = author; this.year = year; }
        public override string ToString() => "Copyright (C) " + year + " " + author;
        public static implicit operator string(CopyrightInfo info) => info.ToString();
    }

    /// <summary>The help screen: heading, copyright, lines before the options, one line per option.</summary>
    public class HelpText
    {
        private readonly StringBuilder preOptions = new StringBuilder();
        private readonly StringBuilder options = new StringBuilder();

        public HelpText() { }
        public HelpText(string heading) { Heading = heading; }
        public HelpText(HeadingInfo heading) { Heading = heading?.ToString(); }

        public string Heading { get; set; }
        public string Copyright { get; set; }

        public void AddPreOptionsLine(string line) => preOptions.AppendLine(line);

        public void AddOptions(object target)
        {
            var members = target.GetType().GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var o in members.Select(m => m.GetCustomAttribute<OptionAttribute>()).Where(o => o != null))
                AddOptionLine(o.ShortName, o.LongName, o.Required, o.HelpText);
            // The help switch comes last.
            foreach (var h in members.Select(m => m.GetCustomAttribute<HelpOptionAttribute>()).Where(h => h != null))
                AddOptionLine(h.ShortName, h.LongName, false, h.HelpText);
        }

        private void AddOptionLine(string shortName, string longName, bool required, string help)
        {
            var names = (shortName != null ? "-" + shortName : string.Empty) + (shortName != null && longName != null ? ", " : string.Empty) + (longName != null ? "--" + longName : string.Empty);
            options.Append("  ").Append(names.PadRight(24)).Append(required ? "Required. " : string.Empty).AppendLine((help ?? string.Empty).TrimEnd());
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Heading)) sb.AppendLine(Heading);
            if (!string.IsNullOrEmpty(Copyright)) sb.AppendLine(Copyright);
            sb.Append(preOptions).Append(options);
            return sb.ToString();
        }

        public static implicit operator string(HelpText help) => help.ToString();
    }
}
