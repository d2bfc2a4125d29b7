/*
 * Serializable report item whose constructor marks it as a Cube project item and gives it a new
 * Guid identity.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;
using Cymevio.Framework.Data;

namespace Cymevio.BI.Data.Report
{
    [Serializable]
    [XmlInclude(typeof(BaseProjectItem))]
    [XmlInclude(typeof(NReportItem))]
    public class NReportItem:BaseAnaItem
    {
        public NReportItem()
        {
            ItemType = ProjectItemType.Cube;
            Identity = Guid.NewGuid();
        }
    }
}
