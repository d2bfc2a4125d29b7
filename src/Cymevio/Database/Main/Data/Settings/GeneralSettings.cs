/*
 * Serializable application settings whose defaults come from field initializers, such as a 900 by
 * 800 window, language "en" and a paging count of 500. Most properties store and return their
 * value as it is. SuperDataViewDockWidth resets values above 500 to 300. The colour is kept as a
 * Color that XML serialization skips; ColorAsString carries it as text, and ToColor parses that
 * text back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cymevio.Common.Framework.Data;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]
    public class GeneralSettings : BaseSettings
    {
        public bool OpenLastConnection;
        public string Workspace = String.Empty;
        public string TemplateFolder = String.Empty;
        
        private DateTime lastUpdateCheck=DateTime.MinValue;
        private int superDataViewDockWidth=300;
        public int ExplorerWidth = 300;
        private string appStyle = "Blue";
        private string standartAppStyle = "Office2007";
        private Color appColor = Color.BurlyWood;
        private string appLook = "Ribbon";
        private string language = "en";
        private bool openLastProject = true;
        private int appWidth = 900;
        private int appHeight = 800;
        private string listView = "Detail";
        private int pagingCount = 500;

        public GeneralSettings() 
        {
        }

        public DateTime LastUpdateCheck
        {
            get
            {
                return lastUpdateCheck;
            }
            set
            {
                lastUpdateCheck = value;
            }
        }

        /// <summary>
        /// Values above 500 fall back to 300: 650 is stored as 300, while 500 is kept. Zero and
        /// negative values pass through unchanged.
        /// </summary>
        public int SuperDataViewDockWidth
        {
            get
            {
                return superDataViewDockWidth;
            }
            set
            {
                superDataViewDockWidth = value;
                if (value > 500)
                {
                    superDataViewDockWidth = 300;
                }
            }
        }

        public string AppColorSchema
        {
            get { return appStyle; }
            set { appStyle = value; }
        }

        public string StandartAppStyle
        {
            get
            {
                return standartAppStyle;
            }
            set
            {
                standartAppStyle = value;
            }
        }

        [XmlIgnore]
        public Color AppColor
        {
            get 
            {
                // A BurlyWood value, whether the default or set explicitly, is replaced on read by
                // ToColor("ff7f7f7f"). That gives alpha 255 and 127 for each of red, green and
                // blue.
                if (appColor == Color.BurlyWood)
                {
                    AppColor = ToColor("ff7f7f7f");
                }
                return appColor;
            }
            set { appColor = value; }
        }

        /// <summary>
        /// EditorBrowsable hides this property from IntelliSense. The getter returns Color.Name,
        /// which is a known colour's name such as "Red" or, for an ARGB colour, its hex form such
        /// as "ff7f7f7f". The setter parses either form back through ToColor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ColorAsString
        {
            get { return AppColor.Name; }
            set { AppColor = ToColor(value);  }
        }

        public string AppLook
        {
            get { return appLook; }
            set { appLook = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public bool OpenLastProject
        {
            get
            {
                return openLastProject;
            }
            set
            {
                openLastProject = value;
            }
        }

        public int AppWidth
        {
            get
            {
                return appWidth;
            }
            set
            {
                appWidth = value;
            }
        }

        public int AppHeight
        {
            get
            {
                return appHeight;
            }
            set
            {
                appHeight = value;
            }
        }

        public string ListView
        {
            get
            {
                return "Detail";
            }
            set
            {
                listView = value.ToString();
            }
        }

        public int SqlPagingCount
        {
            get
            {
                return pagingCount;
            }
            set
            {
                pagingCount = value;
            }
        }

        /// <summary>
        /// Tries the text first as a known colour name, then as a hex ARGB value. If neither works,
        /// it returns the unknown-name colour from Color.FromName, whose ARGB value is zero.
        /// </summary>
        public Color ToColor(string thisValue)
        {
            Color c = Color.FromName(thisValue);
            if (!c.IsKnownColor)
            {
                try
                {
                    // Base-16 parsing accepts up to eight hex digits. "ff7f7f7f" is above
                    // int.MaxValue and comes back as a negative two's-complement value, so the
                    // shifts below still extract each byte. More digits or non-hex text throws,
                    // and the catch keeps the FromName result.
                    int rgb = Convert.ToInt32(thisValue, 16);
                    // Each shift-and-mask picks one byte, highest first: alpha, red, green, blue.
                    // The & 255 also drops the sign bits that >> copies in from a negative value.
                    c = Color.FromArgb((rgb >> 24) & 255, (rgb >> 16) & 255, (rgb >> 8) & 255, (rgb & 255));
                }
                catch
                {
                }
            }
            return c;
        }
    }
}
