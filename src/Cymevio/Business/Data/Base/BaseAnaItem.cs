/*
 * Base for analysis items that adds a file path, preview name and path, and a description to the
 * project item base.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using Cymevio.Framework.Data;

namespace Cymevio.Business.Data.Base
{
    public class BaseAnaItem : BaseProjectItem
    {
        private string fileFullPath = string.Empty;
        /// <summary>
        /// FullPath and both preview values are kept out of XML, so a deserialized item starts with
        /// them empty; Description is the only field here that is saved. ReadOnly shows FullPath as
        /// not editable in a property grid.
        /// </summary>
        [Category("General")]
        [ReadOnly(true)]
        [XmlIgnore]
        public string FullPath
        {
            get { return fileFullPath; }
            set { fileFullPath = value; }
        }

        private string previewName = string.Empty;
        [XmlIgnore]
        public string PreviewName
        {
            get { return previewName; }
            set { previewName = value; }
        }

        private string previewPath = string.Empty;
        [XmlIgnore]
        public string PreviewPath
        {
            get { return previewPath; }
            set { previewPath = value; }
        }


        private string description = string.Empty;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
