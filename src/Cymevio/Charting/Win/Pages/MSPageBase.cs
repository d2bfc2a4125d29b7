using System;
using System.Windows.Forms;

namespace Cymevio.Charting.Win.Pages
{
    /// <summary>
    /// A page of the chart side panel. OnShowing runs each time the page becomes visible, so it
    /// can show the chart's current state.
    /// </summary>
    public class MSPageBase : UserControl
    {
        /// <summary>
        /// The side panel the page sits in.
        /// </summary>
        public MSContainerLeftControl MsContainer
        {
            get
            {
                Control parent = Parent;
                while (parent != null && !(parent is MSContainerLeftControl))
                    parent = parent.Parent;
                return (MSContainerLeftControl)parent;
            }
        }

        protected virtual void OnShowing(EventArgs e)
        {
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && MsContainer != null && MsContainer.ChartControl != null)
                OnShowing(e);
        }
    }
}
