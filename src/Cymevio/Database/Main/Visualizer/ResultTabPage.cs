using System.Windows.Forms;

using Cymevio.Framework.Services;
using Cymevio.Database.Shared.Win.DataView;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// A tab page filled by one OutputDataView; it forwards tables to that view and releases the
    /// view's resources when disposed.
    /// </summary>
    public class ResultTabPage : TabPage
    {
        private OutputDataView dataVis;

        public ResultTabPage(IMessageService ims) : base()
        {
            dataVis = new OutputDataView();
            dataVis.ims = ims;
            dataVis.Dock = DockStyle.Fill;
            this.Controls.Add(dataVis);
        }

        public void PopulateData(System.Data.DataTable table)
        {
            dataVis.PopulateData(table);
        }

        /// <summary>
        /// The flag makes repeated Dispose calls do nothing; the view's resources are released only
        /// on explicit disposal, not from a finalizer.
        /// </summary>
        private bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing && dataVis != null)
                    dataVis.DisposeResources();

                base.Dispose(disposing);
                disposed = true;
            }
        }
    }
}
