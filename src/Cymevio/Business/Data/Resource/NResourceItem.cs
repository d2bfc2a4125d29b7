/*
 * Serializable resource item that adds a FileName to the base analysis item; FileName is empty by
 * default and is saved with the item.
 */
using System;
using Cymevio.Business.Data.Base;
using System.Xml.Serialization;

namespace Cymevio.Business.Data.Resource
{
    [Serializable]
    [XmlInclude(typeof(BaseAnaItem))]
    [XmlInclude(typeof(NResourceItem))]
    public class NResourceItem:BaseAnaItem
    {
        private string fileName = string.Empty;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

    }
}
