/*
 * Serializable dashboard item that adds nothing to the base analysis item; its empty constructor
 * sets no Identity itself.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;

namespace Cymevio.BI.Data.Dashboard
{
    [Serializable]    
    public class NDashboardItem:BaseAnaItem
    {
        public NDashboardItem()
        {
        }
    }
}
