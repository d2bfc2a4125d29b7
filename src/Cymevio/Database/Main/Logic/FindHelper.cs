using System;
using System.Windows.Forms;
using Cymevio.Common.Framework.Settings;
using System.Text.RegularExpressions;

namespace Cymevio.Database.Main.Logic
{
    /// <summary>
    /// Builds the search Regex from the editor's find options.
    /// </summary>
    public static class FindHelper
    {
        public static Regex GetRegEx(string regExString, EditorSettings settings)
        {
            // With UseRegEx off, wildcards escape the text, turn * into \w* and ? into \w, and the
            // pattern is wrapped in word boundaries. Without wildcards the text is escaped and matched
            // literally. For example, "ab*" becomes \bab\w*\b.
            if (!settings.UseRegEx)
            {
                if (settings.UseWildCards)
                {
                    regExString = Regex.Escape(regExString);
                    regExString = regExString.Replace(@"\*", @"\w*");
                    regExString = regExString.Replace(@"\?", @"\w");
            
                    regExString = String.Format("{0}{1}{0}", "\\b", regExString);
                }

                else
                {
                    regExString = Regex.Escape(regExString);
                }
            }

            // This can add a second pair of \b around a wildcard pattern. The repeated anchors do
            // not change what matches.
            if (settings.MatchWholeWord)
            {
                regExString = String.Format("{0}{1}{0}", "\\b", regExString);
            }
            
            Regex regEx;

            if (settings.MatchCase)
            {
                regEx = new Regex(regExString);
            }

            else
            {
                regEx = new Regex(regExString, RegexOptions.IgnoreCase);
            }
            
            return regEx;
        }      
    }
}
