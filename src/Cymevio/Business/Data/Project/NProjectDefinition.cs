/*
 * Holds a project definition: its name, connection data, and typed collections of reports, charts,
 * dashboards, queries, scripts, workflows and resources, all laid out for XML serialization. The
 * ConnectionContainer is kept out of XML, while ConnectionsAsBytes is serialized as an ordinary
 * property, and nothing here keeps the two in step. Dispose deletes the files named by report,
 * chart, dashboard and query items and ignores any failure.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Cymevio.Business.Data.Base;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.BI.Data.Workflow;
using Cymevio.BI.Data.Query;
using Cymevio.BI.Data.Script;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Resource;
using Cymevio.Framework.Data;

namespace Cymevio.Business.Data.Project
{
    [Serializable]
    public class NProjectDefinition : IDisposable
    {
        /// <summary>
        /// Not serialized and only ever initialised to false here, so callers set and clear it.
        /// </summary>
        [XmlIgnore]
        public bool IsChanged = false;

        private string projectName = string.Empty;
        public string ProjectName
        {
            get { return projectName; }
            set
            {
                projectName = value;
            }
        }

        private ConnectionContainer connectionContainer = new ConnectionContainer();
        /// <summary>
        /// Excluded from XML, so a deserialized project gets a new empty container.
        /// </summary>
        [XmlIgnore]
        public ConnectionContainer ConnectionContainer
        {
            get { return connectionContainer; }
            set
            {
                connectionContainer = value;
            }
        }

        /// <summary>
        /// Null by default; it is serialized, and this class never fills it from the container.
        /// </summary>
        private byte[] connectionsAsBytes;

        public byte[] ConnectionsAsBytes
        {
            get { return connectionsAsBytes; }
            set { connectionsAsBytes = value; }
        }

        private ReportItemCollection reports = new ReportItemCollection();
        [XmlArray("Reports")]
        [XmlArrayItem("NReportItem")]
        public ReportItemCollection Reports
        {
            get { return reports; }
            set { reports = value; }
        }

        private ChartItemCollection charts = new ChartItemCollection();
        [XmlArray("Charts")]
        [XmlArrayItem("NChartItem")]
        public ChartItemCollection Charts
        {
            get { return charts; }
            set { charts = value; }
        }

        private DashboardItemCollection dashboards = new DashboardItemCollection();
        [XmlArray("Dashboards")]
        [XmlArrayItem("NDashboardItem")]
        public DashboardItemCollection Dashboards
        {
            get { return dashboards; }
            set { dashboards = value; }
        }


        private QueryItemCollection queries = new QueryItemCollection();
        [XmlArray("Queries")]
        [XmlArrayItem("NQueryItem")]
        public QueryItemCollection Queries
        {
            get { return queries; }
            set { queries = value; }
        }


        private ScriptItemCollection scripts = new ScriptItemCollection();
        /// <summary>
        /// Script entries are written with the NQueryItem element name, the same tag the query list
        /// uses.
        /// </summary>
        [XmlArray("Scripts")]
        [XmlArrayItem("NQueryItem")]
        public ScriptItemCollection Scripts
        {
            get { return scripts; }
            set { scripts = value; }
        }


        private WorkflowItemCollection workflows = new WorkflowItemCollection();
        [XmlArray("Workflows")]
        [XmlArrayItem("NWorkflowItem")]
        public WorkflowItemCollection Workflows
        {
            get { return workflows; }
            set { workflows = value; }
        }

        private ResourceItemCollection resources = new ResourceItemCollection();
        [XmlArray("Resources")]
        [XmlArrayItem("NResourceItem")]
        public ResourceItemCollection Resources
        {
            get { return resources; }
            set { resources = value; }
        }


        /// <summary>
        /// Removes files only for reports, charts, dashboards and queries; scripts, workflows and
        /// resources are not touched, and the in-memory collections are not cleared.
        /// </summary>
        public void Dispose()
        {
            DeleteItems(Reports);
            DeleteItems(Charts);
            DeleteItems(Dashboards);
            DeleteItems(Queries);
        }
        private void DeleteItems(IEnumerable<BaseAnaItem> items)
        {
            foreach (var doc in items)
            {
                // One try covers both deletions for an item, so if the main file cannot be
                // deleted, that item's preview is skipped, but the loop goes on to the next item.
                try
                {
                    // An empty path means there is no file, so an item with only a preview path
                    // still has its preview deleted.
                    if (doc.FullPath.Length > 0)
                    {
                        File.Delete(doc.FullPath);
                    }
                    if (doc.PreviewPath.Length > 0)
                    {
                        File.Delete(doc.PreviewPath);
                    }
                }
                catch
                {
                }
            }
        }

    }

    /// <summary>
    /// Serializes its connections as repeated ConnectionData elements directly inside the container
    /// element.
    /// </summary>
    [Serializable]
    public class ConnectionContainer
    {
        private ConnectionCollection connections = new ConnectionCollection();

        [XmlElement(Type = typeof(ConnectionData))]
        public ConnectionCollection Connections
        {
            get { return connections; }
            set { connections = value; }
        }
    }
}
