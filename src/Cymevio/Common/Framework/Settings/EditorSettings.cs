/*
 * Holds the editors' find options as four flags behind plain read-write properties, each false
 * until set; the class is marked serializable and derives from BaseSettings.
 */
using System;
using Cymevio.Common.Framework.Data;

namespace Cymevio.Common.Framework.Settings
{
    /// <summary>
    /// Find options of the editors.
    /// </summary>
    [Serializable]
    public class EditorSettings : BaseSettings
    {
        private bool useRegEx;
        private bool useWildCards;
        private bool matchWholeWord;
        private bool matchCase;

        /// <summary>
        /// No check here keeps UseRegEx and UseWildCards from both being true; whoever reads the
        /// flags decides between them.
        /// </summary>
        public bool UseRegEx
        {
            get { return useRegEx; }
            set { useRegEx = value; }
        }

        public bool UseWildCards
        {
            get { return useWildCards; }
            set { useWildCards = value; }
        }

        public bool MatchWholeWord
        {
            get { return matchWholeWord; }
            set { matchWholeWord = value; }
        }

        public bool MatchCase
        {
            get { return matchCase; }
            set { matchCase = value; }
        }
    }
}
