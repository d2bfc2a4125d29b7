/*
 * Query entry in a project; its attached QueryData is kept out of XML, so only the base item
 * fields are saved.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Query
{
    [Serializable]
    [XmlInclude(typeof(NQueryItem))]
    [XmlInclude(typeof(BaseAnaItem))]
    public class NQueryItem:BaseAnaItem
    {
        [XmlIgnore]
        public NQueryData QueryData;

    }
}
