using System.ComponentModel;
using System.Windows.Forms;

using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Interop;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// Base class for wizard pages; holds the chart document being edited and the wizard that owns
    /// the page.
    /// </summary>
    public  class PageBase : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Set through SetWizardForm; pages call it back to refresh the preview.
        /// </summary>
        internal IChartParent m_WizardForm;

        /// <summary>
        /// The current chart loaded in the main view port
        /// </summary>
        internal NDocument chartDocument;

        System.ComponentModel.Container components = null;

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the content of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
      
        public PageBase( )
        {
            InitializeComponent();
        }

        #region Validation and Display -----------------------------------
        
        /// <summary>
        /// Virtual method, called by the wizard for validating the page before leaving it
        /// </summary>
        /// <returns>True if the page does not contain invalid input</returns>
        internal virtual bool ValidatePage( )
        {
            // Returns true by default, so a page that does not override this never blocks
            // navigation.
            return true;
        }

        /// <summary>
        /// Shows the message modally, owned by this page, with an error icon.
        /// </summary>
        public void ShowErrorDialog( string msg )
        {
            MessageBox.Show( this, msg, "Chart", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
        #endregion

        #region Page Update Methods-----------------------------------------
        /// <summary>
        /// Stores the document that later page updates read from and write to.
        /// </summary>
        internal virtual void SetChartControl(NDocument chart)
        {
            chartDocument = chart;
        }

        internal void SetWizardForm( IChartParent form )
        {
            m_WizardForm = form;
        }

        /// <summary>
        /// Should be overriden to update the preview from the page contents
        /// </summary>
        internal virtual void UpdateChartFromPage()
        {
        }

        /// <summary>
        /// Should be overriden to update the chart from the page contents
        /// </summary>
        internal virtual  void UpdateChartSeries(  )
        {
        }

        /// <summary>
        /// Updates the wizard page with the series properties of the currently selected series
        /// </summary>
        internal virtual void UpdatePageFromChart()
        {
        }
        #endregion

        #region Public properties ---------------------------------------------

        /// <summary>
        /// Determines whether the preview chart loaded into the wizard should use a 3D
        /// or 2D Layouting pipeline
        /// </summary>
        internal bool IsUsing3D
        {
            get
            {
                // Always true here, so pages always take the 3D path.
                return true;
            }
        }
        #endregion
    }
}
