/*
 * Wraps an AdvTree node so it carries a node kind and a set of lazy-load flags. The kind tells
 * tree code what the node stands for, from connections and databases down to columns, indexes and
 * reports. Each flag records whether one kind of child data (columns, indexes, triggers, views,
 * procedures) was already fetched, so callers can skip a second load. The flags all start false,
 * and nothing in this class sets them, so callers set them after loading and clear them to force a
 * reload.
 */
using DevComponents.AdvTree;

namespace Cymevio.Database.Main.Controls
{
    public class CustomTreeNode : Node
    {
        /// <summary>
        /// Values are explicit and out of declaration order, so a kind is identified by its number,
        /// not its position; zero matches no member.
        /// </summary>
        public enum NodeType
        {
            None = 20,
            Root = 1,
            Connections = 19,
            Connection = 2,
            Database = 3,
            DbObject = 4,

            Host = 18,

            Tables = 5,
            Table = 21,

            Views = 6,
            View = 22,

            Procedures = 7,
            Procedure = 23,
            Functions = 8,
            SQL = 9,
            Query = 45,
            Script = 46,

            Project = 36,
            Folder = 16,
            ReportFile = 40,
            Collections = 41,
            Reports = 42,
            Report = 43,
            Chart = 44,
            CustomFolder = 37,
            CustomFile = 38,
            Dashboard = 47,

            SQLFile = 17,
            Columns = 34,
            Column = 24,
            Indexes = 33,
            Index = 25,
            Triggers = 35,
            ViewColumns = 39,
            Undefined = 32
        }

        #region Private Variables

        /// <summary>
        /// Set to None here because the default zero would not name any NodeType member.
        /// </summary>
        private NodeType nodeType = NodeType.None;
        /// <summary>
        /// Backs IsColumnDataRetrieved despite the generic name.
        /// </summary>
        private bool dataRetrieved;

        private bool isIndexdataRetrieved;
        private bool isTriggerdataRetrieved;
        private bool isViewDataRetrieved;
        private bool isProcedureDataRetrieved;

        #endregion

        #region Constructor

        public CustomTreeNode()
        {
            nodeType = NodeType.None;
        }

        /// <summary>
        /// The kind is first reset to None, then overwritten through TreeNodeType; for example,
        /// ("Orders", NodeType.Table) gives Name and Text "Orders" and kind Table.
        /// </summary>
        public CustomTreeNode(string nodeName, NodeType nodeType)
        {
            this.nodeType = NodeType.None;
            this.Name = nodeName;
            this.Text = nodeName;
            TreeNodeType = nodeType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stores any value unchecked, including numbers cast to NodeType that match no member.
        /// </summary>
        public NodeType TreeNodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        public bool IsColumnDataRetrieved
        {
            get { return dataRetrieved; }
            set { dataRetrieved = value; }
        }

        public bool IsIndexDataRetrieved
        {
            get { return isIndexdataRetrieved; }
            set { isIndexdataRetrieved = value; }
        }

        public bool IsTriggerDataRetrieved
        {
            get { return isTriggerdataRetrieved; }
            set { isTriggerdataRetrieved = value; }
        }

        public bool IsViewDataRetrieved
        {
            get { return isViewDataRetrieved; }
            set { isViewDataRetrieved = value; }
        }

        public bool IsProcedureDataRetrieved
        {
            get { return isProcedureDataRetrieved; }
            set { isProcedureDataRetrieved = value; }
        }

        #endregion
    }
}
