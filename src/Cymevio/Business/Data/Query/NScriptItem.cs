/*
 * Script entry shaped like a query item; its QueryData is kept out of XML, so only the base item
 * fields are saved.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Query
{
    [Serializable]
    [XmlInclude(typeof(BaseAnaItem))]
    [XmlInclude(typeof(NQueryItem))]
    public class NScriptItem : BaseAnaItem
    {
        [XmlIgnore]
        public NQueryData QueryData;
    }
}
