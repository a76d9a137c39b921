/*
 * Parses CSS files into a map from each lowercased selector to its properties, merging every rule
 * for the same selector so that a later declaration replaces an earlier one. Lookups match a
 * selector exactly, and helpers turn text-align, color, text-decoration, font-weight and
 * font-style into the forms the layout uses. Five caches, keyed by whatever string the caller
 * picks, hold answers already worked out; clear empties the rules and all caches together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace BriviVik.Html.Rendering
{
    /// <summary>
    /// Reads a book's style sheets into rules per selector ("p", "h1", "div", ".class"...) and
    /// answers the properties the layout asks for. A later declaration overrides an earlier one.
    /// The CSS_X caches keep what CreateRenderTag has already resolved for a selector.
    /// </summary>
    public class CssParser
    {
        /// <summary>
        /// Selector (lowercased) to property name (lowercased) to value (case kept, "!important"
        /// removed).
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> Rules = new Dictionary<string, Dictionary<string, string>>();

        private Dictionary<string, bool> CacheAlign = new Dictionary<string, bool>();
        private Dictionary<string, string> CacheColor = new Dictionary<string, string>();
        private Dictionary<string, string> CacheTextDeco = new Dictionary<string, string>();
        private Dictionary<string, bool> CacheBold = new Dictionary<string, bool>();
        private Dictionary<string, bool> CacheItalic = new Dictionary<string, bool>();

        public void AddStyleSheet(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            string css = Regex.Replace(File.ReadAllText(path), @"/\*.*?\*/", "", RegexOptions.Singleline);
            // Group 1 is the text before a '{' with no braces or '@', and group 2 is the block up
            // to the first '}'. A block holding another '{' never matches as a whole, so only its
            // innermost rules are read.
            foreach (Match rule in Regex.Matches(css, @"([^{}@]+)\{([^{}]*)\}"))
            {
                foreach (string rawSelector in rule.Groups[1].Value.Split(','))
                {
                    // Keys are trimmed and lowercased because getAttr lowercases the selector it
                    // looks up, so "P" and "p" share one entry.
                    string selector = rawSelector.Trim().ToLower();
                    // An empty selector, as from a trailing comma in "h1, {", is skipped.
                    if (selector.Equals(""))
                    {
                        continue;
                    }
                    Dictionary<string, string> attrs;
                    // Rules for the same selector, from this file or an earlier one, go into one
                    // dictionary.
                    if (!this.Rules.TryGetValue(selector, out attrs))
                    {
                        attrs = new Dictionary<string, string>();
                        this.Rules[selector] = attrs;
                    }
                    foreach (string decl in rule.Groups[2].Value.Split(';'))
                    {
                        int colon = decl.IndexOf(':');
                        // Text without a name before ':' is ignored, such as the empty piece after
                        // the last ';'.
                        if (colon > 0)
                        {
                            // Only the first ':' splits, so a value that itself holds ':' stays
                            // whole; "bold !important" is stored as "bold".
                            attrs[decl.Substring(0, colon).Trim().ToLower()] = decl.Substring(colon + 1).Replace("!important", "").Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rules and caches are cleared together so that no cached answer outlives the sheets it
        /// came from.
        /// </summary>
        public void clear()
        {
            this.Rules.Clear();
            this.CacheAlign.Clear();
            this.CacheColor.Clear();
            this.CacheTextDeco.Clear();
            this.CacheBold.Clear();
            this.CacheItalic.Clear();
        }

        /// <summary>
        /// The value of attr for the selector, or "" when no rule sets it.
        /// </summary>
        public string getAttr(string selector, string attr)
        {
            Dictionary<string, string> attrs;
            string value;
            // A null selector gives "". attr must not be null, since it is lowercased. Only an
            // exact selector entry counts: "p.note" does not fall back to "p".
            if (selector != null && this.Rules.TryGetValue(selector.ToLower(), out attrs) && attrs.TryGetValue(attr.ToLower(), out value))
            {
                return value;
            }
            return "";
        }

        public string getAlign(string selector)
        {
            // Lowercased so "Center" and "center" compare alike. getColor leaves its value as
            // written.
            return this.getAttr(selector, "text-align").ToLower();
        }

        public string getColor(string selector)
        {
            return this.getAttr(selector, "color");
        }

        public string getTextDeco(string selector)
        {
            return this.getAttr(selector, "text-decoration").ToLower();
        }

        public bool getBold(string selector)
        {
            string weight = this.getAttr(selector, "font-weight").ToLower();
            int nWeight;
            // "bold" or "bolder" is bold, and so is any number of 600 or more: "700" gives true,
            // while "500", "normal" and "lighter" give false.
            return weight.Equals("bold") || weight.Equals("bolder") || (int.TryParse(weight, out nWeight) && nWeight >= 600);
        }

        public bool getItalic(string selector)
        {
            string style = this.getAttr(selector, "font-style").ToLower();
            // Both "italic" and "oblique" count as italic. A missing property ("") gives false.
            return style.Equals("italic") || style.Equals("oblique");
        }

        /// <summary>
        /// Each cache works the same way: getValue throws when the key was never added, so
        /// isContainsKey must be checked first, and addData overwrites an existing key.
        /// </summary>
        public bool isContainsKey_CSS_Align(string key) { return this.CacheAlign.ContainsKey(key); }
        public bool getValue_CSS_Align(string key) { return this.CacheAlign[key]; }
        public void addData_CSS_Align(string key, bool value) { this.CacheAlign[key] = value; }

        public bool isContainsKey_CSS_Color(string key) { return this.CacheColor.ContainsKey(key); }
        public string getValue_CSS_Color(string key) { return this.CacheColor[key]; }
        public void addData_CSS_Color(string key, string value) { this.CacheColor[key] = value; }

        public bool isContainsKey_CSS_TextDeco(string key) { return this.CacheTextDeco.ContainsKey(key); }
        public string getValue_CSS_TextDeco(string key) { return this.CacheTextDeco[key]; }
        public void addData_CSS_TextDeco(string key, string value) { this.CacheTextDeco[key] = value; }

        public bool isContainsKey_CSS_Bold(string key) { return this.CacheBold.ContainsKey(key); }
        public bool getValue_CSS_Bold(string key) { return this.CacheBold[key]; }
        public void addData_CSS_Bold(string key, bool value) { this.CacheBold[key] = value; }

        public bool isContainsKey_CSS_Italic(string key) { return this.CacheItalic.ContainsKey(key); }
        public bool getValue_CSS_Italic(string key) { return this.CacheItalic[key]; }
        public void addData_CSS_Italic(string key, bool value) { this.CacheItalic[key] = value; }
    }
}
