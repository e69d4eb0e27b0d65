// Stand-in for the vendor's MacroEngine: a list of format functions that DataWriter offers for completion in a
// field-format box, and the evaluation of a format ("%0" is the value, "%UPPER(%0)" applies a function).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MacroEngine
{
    public class MacroFunction
    {
        public MacroFunction(string name, string description, Func<string[], string> body)
        {
            Name = name;
            DescName = "%" + name + "(...)";
            DescToolTip = description;
            Body = body;
            IsVisible = true;
        }

        public string Name { get; private set; }
        public string AutoCompleteName { get { return "%" + Name + "("; } }
        public string AutoCompletePrefix { get { return "%"; } }
        public string DescName { get; private set; }
        public string DescToolTip { get; private set; }
        public bool IsVisible { get; set; }
        internal Func<string[], string> Body { get; private set; }
    }

    public class MacroEngine
    {
        private readonly List<MacroFunction> functions = new List<MacroFunction>();

        public MacroEngine()
        {
            functions.Add(new MacroFunction("UPPER", "Text in upper case.", a => a[0].ToUpperInvariant()));
            functions.Add(new MacroFunction("LOWER", "Text in lower case.", a => a[0].ToLowerInvariant()));
            functions.Add(new MacroFunction("TRIM", "Text without leading and trailing spaces.", a => a[0].Trim()));
            functions.Add(new MacroFunction("LEFT", "The first n characters: %LEFT(text,n).", a => a[0].Substring(0, Math.Min(a[0].Length, int.Parse(a[1], CultureInfo.InvariantCulture)))));
            functions.Add(new MacroFunction("RIGHT", "The last n characters: %RIGHT(text,n).", a => a[0].Substring(Math.Max(0, a[0].Length - int.Parse(a[1], CultureInfo.InvariantCulture)))));
            functions.Add(new MacroFunction("PADLEFT", "Text padded on the left to n characters: %PADLEFT(text,n,c).", a => a[0].PadLeft(int.Parse(a[1], CultureInfo.InvariantCulture), a.Length > 2 && a[2].Length > 0 ? a[2][0] : ' ')));
        }

        public List<MacroFunction> GetFunctions() { return functions; }

        /// <summary>Replaces %0, %1 ... by the values and evaluates the %NAME(arg,...) calls, innermost first.</summary>
        public string Run(string format, params object[] values)
        {
            string text = format ?? string.Empty;
            for (int i = values.Length - 1; i >= 0; i--)
                text = text.Replace("%" + i, Convert.ToString(values[i], CultureInfo.InvariantCulture));
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (MacroFunction f in functions)
                {
                    int start = text.LastIndexOf("%" + f.Name + "(", StringComparison.Ordinal);
                    if (start < 0) continue;
                    int open = start + f.Name.Length + 1;
                    int close = text.IndexOf(')', open);
                    if (close < 0) continue;
                    string[] args = text.Substring(open + 1, close - open - 1).Split(',');
                    text = text.Substring(0, start) + f.Body(args) + text.Substring(close + 1);
                    changed = true;
                }
            }
            return text;
        }
    }
}
