/*
 * A wizard page where the user picks a predefined 3D projection, a bounds mode and four margins
 * for the first chart in the wizard's chart document. Every change is pushed to that chart, and
 * the wizard is then asked to refresh its preview. UpdatePageFromChart reads the chart's current
 * projection, classifies it and fills the list with projections of the same family. It also resets
 * the other controls to defaults while m_bIgnoreUpdate mutes the event handlers. Each handler
 * keeps left no greater than right and top no greater than bottom before calling
 * UpdateChartFromPage. SetChartControl and SetWizardForm must have been called before either
 * update method runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.UI.WinForm.Controls;

namespace Cymevio.Charting.Win
{
    public class PageView : PageBase
    {
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox m_ProjectionsList;
        private System.Windows.Forms.HScrollBar m_LeftMarginScroll;
        private System.Windows.Forms.HScrollBar m_RightMarginScroll;
        private System.Windows.Forms.HScrollBar m_TopMarginScroll;
        private System.Windows.Forms.HScrollBar m_BottomMarginScroll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox m_BoundsModeCombo;
        private System.ComponentModel.Container components = null;

        // Projections
        private NWizardProjectionInfo m_prjOrthogonal;
        private NWizardProjectionInfo m_prjOrthogonalElevated;
        private NWizardProjectionInfo m_prjOrthogonalHorizontalLeft;
        private NWizardProjectionInfo m_prjOrthogonalHorizontalRight;
        private NWizardProjectionInfo m_prjOrthogonalHalf;
        private NWizardProjectionInfo m_prjOrthogonalHalfHorizontalLeft;
        private NWizardProjectionInfo m_prjOrthogonalHalfHorizontalRight;
        private NWizardProjectionInfo m_prjOrthogonalHalfRotated;
        private NWizardProjectionInfo m_prjOrthogonalHalfElevated;
        private NWizardProjectionInfo m_prjOrthogonalTop;
        private NWizardProjectionInfo m_prjPerspective;
        private NWizardProjectionInfo m_prjPerspectiveHorizontalLeft;
        private NWizardProjectionInfo m_prjPerspectiveHorizontalRight;
        private NWizardProjectionInfo m_prjPerspectiveRotated;
        private NWizardProjectionInfo m_prjPerspectiveElevated;
        private NWizardProjectionInfo m_prjPerspectiveTilted;	

        /// <summary>
        /// True while UpdatePageFromChart sets controls from code. Every change handler returns at
        /// once while it is set, so programmatic selections and scroll values are not written back
        /// to the chart.
        /// </summary>
        private bool m_bIgnoreUpdate;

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
			this.m_ProjectionsList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_LeftMarginScroll = new System.Windows.Forms.HScrollBar();
			this.m_RightMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label3 = new System.Windows.Forms.Label();
			this.m_TopMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label4 = new System.Windows.Forms.Label();
			this.m_BottomMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label5 = new System.Windows.Forms.Label();
			this.m_BoundsModeCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ProjectionsList
			// 
			this.m_ProjectionsList.Location = new System.Drawing.Point(7, 23);
			this.m_ProjectionsList.Name = "m_ProjectionsList";
			this.m_ProjectionsList.Size = new System.Drawing.Size(229, 69);
			this.m_ProjectionsList.TabIndex = 1;
			this.m_ProjectionsList.SelectedIndexChanged += new System.EventHandler(this.ProjectionsList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(181, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Predefined Projection:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 134);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(127, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Left Margin:";
			// 
			// m_LeftMarginScroll
			// 
			this.m_LeftMarginScroll.LargeChange = 1;
			this.m_LeftMarginScroll.Location = new System.Drawing.Point(86, 134);
			this.m_LeftMarginScroll.Name = "m_LeftMarginScroll";
			this.m_LeftMarginScroll.Size = new System.Drawing.Size(150, 16);
			this.m_LeftMarginScroll.TabIndex = 3;
			this.m_LeftMarginScroll.ValueChanged += new System.EventHandler(this.LeftMarginScroll_ValueChanged);
			// 
			// m_RightMarginScroll
			// 
			this.m_RightMarginScroll.LargeChange = 1;
			this.m_RightMarginScroll.Location = new System.Drawing.Point(86, 163);
			this.m_RightMarginScroll.Name = "m_RightMarginScroll";
			this.m_RightMarginScroll.Size = new System.Drawing.Size(150, 16);
			this.m_RightMarginScroll.TabIndex = 5;
			this.m_RightMarginScroll.ValueChanged += new System.EventHandler(this.RightMarginScroll_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 163);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Right Margin:";
			// 
			// m_TopMarginScroll
			// 
			this.m_TopMarginScroll.LargeChange = 1;
			this.m_TopMarginScroll.Location = new System.Drawing.Point(86, 191);
			this.m_TopMarginScroll.Name = "m_TopMarginScroll";
			this.m_TopMarginScroll.Size = new System.Drawing.Size(150, 16);
			this.m_TopMarginScroll.TabIndex = 7;
			this.m_TopMarginScroll.ValueChanged += new System.EventHandler(this.TopMarginScroll_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 191);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(127, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Top Margin:";
			// 
			// m_BottomMarginScroll
			// 
			this.m_BottomMarginScroll.LargeChange = 1;
			this.m_BottomMarginScroll.Location = new System.Drawing.Point(86, 220);
			this.m_BottomMarginScroll.Name = "m_BottomMarginScroll";
			this.m_BottomMarginScroll.Size = new System.Drawing.Size(150, 16);
			this.m_BottomMarginScroll.TabIndex = 9;
			this.m_BottomMarginScroll.ValueChanged += new System.EventHandler(this.m_BottomMarginScroll_ValueChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 220);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(127, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Bottom Margin:";
			// 
			// m_BoundsModeCombo
			// 
			this.m_BoundsModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_BoundsModeCombo.Items.AddRange(new object[] {
																   "None",
																   "Fit",
																   "Stretch"});
			this.m_BoundsModeCombo.Location = new System.Drawing.Point(86, 101);
			this.m_BoundsModeCombo.Name = "m_BoundsModeCombo";
			this.m_BoundsModeCombo.Size = new System.Drawing.Size(150, 21);
			this.m_BoundsModeCombo.TabIndex = 10;
			this.m_BoundsModeCombo.SelectedIndexChanged += new System.EventHandler(this.BoundsModeCombo_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(127, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Bounds Mode:";
			// 
			// PageView
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.m_BottomMarginScroll);
			this.Controls.Add(this.m_TopMarginScroll);
			this.Controls.Add(this.m_LeftMarginScroll);
			this.Controls.Add(this.m_BoundsModeCombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_RightMarginScroll);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_ProjectionsList);
			this.Controls.Add(this.label6);
			this.Name = "PageView";
			this.Size = new System.Drawing.Size(239, 245);
			this.ResumeLayout(false);

		}
        #endregion

        public PageView( )
        {
            InitializeComponent();
            // Filling the parent makes the page take the size of whatever container the wizard
            // places it in.
            this.Dock = DockStyle.Fill;

            // Initialize the projections
            m_prjOrthogonal		 = new NWizardProjectionInfo("Orthogonal", PredefinedProjection.Orthogonal);
            // Each of the sixteen entries pairs a display name with a PredefinedProjection and is
            // created once. AddCompatibleProjections adds these same objects to the list every
            // time it rebuilds it.
            m_prjOrthogonalElevated = new NWizardProjectionInfo("Orthogonal Elevated", PredefinedProjection.OrthogonalElevated);
            m_prjOrthogonalHorizontalLeft = new NWizardProjectionInfo("Orthogonal Horizontal Left", PredefinedProjection.OrthogonalHorizontalLeft);
            m_prjOrthogonalHorizontalRight = new NWizardProjectionInfo("Orthogonal Horizontal Right", PredefinedProjection.OrthogonalHorizontalRight);
            m_prjOrthogonalHalf = new NWizardProjectionInfo("Orthogonal Half", PredefinedProjection.OrthogonalHalf);
            m_prjOrthogonalHalfHorizontalLeft = new NWizardProjectionInfo("Orthogonal Half Horizontal Left", PredefinedProjection.OrthogonalHalfHorizontalLeft);
            m_prjOrthogonalHalfHorizontalRight = new NWizardProjectionInfo("Orthogonal Half Horizontal Right", PredefinedProjection.OrthogonalHalfHorizontalRight);
            m_prjOrthogonalHalfRotated = new NWizardProjectionInfo("Orthogonal Half Rotated", PredefinedProjection.OrthogonalHalfRotated);
            m_prjOrthogonalHalfElevated = new NWizardProjectionInfo("Orthogonal Half Elevated", PredefinedProjection.OrthogonalHalfElevated);
            m_prjOrthogonalTop = new NWizardProjectionInfo("Orthogonal Top", PredefinedProjection.OrthogonalTop);
            m_prjPerspective = new NWizardProjectionInfo("Perspective", PredefinedProjection.Perspective);
            m_prjPerspectiveHorizontalLeft = new NWizardProjectionInfo("Perspective Horizontal Left", PredefinedProjection.PerspectiveHorizontalLeft);
            m_prjPerspectiveHorizontalRight = new NWizardProjectionInfo("Perspective Horizontal Right", PredefinedProjection.PerspectiveHorizontalRight);
            m_prjPerspectiveRotated = new NWizardProjectionInfo("Perspective Rotated", PredefinedProjection.PerspectiveRotated);
            m_prjPerspectiveElevated = new NWizardProjectionInfo("Perspective Elevated", PredefinedProjection.PerspectiveElevated);
            m_prjPerspectiveTilted = new NWizardProjectionInfo("Perspective Tilted", PredefinedProjection.PerspectiveTilted);
        }

        #region Page Contents Update Methods -------------------------------------
        /// <summary>
        /// Wired to the bottom scroll bar's ValueChanged event in InitializeComponent. It keeps
        /// bottom at or above top, so the computed height is never negative.
        /// </summary>
        private void m_BottomMarginScroll_ValueChanged(Object sender, EventArgs e)
        {
            if(m_bIgnoreUpdate)
                return;

            // Assigning Value raises ValueChanged again, so a clamped move re-enters this handler,
            // which now finds bottom equal to top and updates the chart; the outer call then
            // updates it a second time. Example: with top at 30, dragging bottom to 20 sets bottom
            // to 30, giving height 0.
            if(m_BottomMarginScroll.Value < m_TopMarginScroll.Value)
                m_BottomMarginScroll.Value = m_TopMarginScroll.Value;

			this.UpdateChartFromPage();
		}

        /// <summary>
        /// Writes every page setting to the first chart in chartDocument, then refreshes the wizard
        /// preview. It needs a selected projection in the list, at least one chart in the document,
        /// and m_WizardForm set. The bounds mode is cast from the combo's index, so the items None,
        /// Fit and Stretch must stay in the order of the BoundsMode values they stand for.
        /// </summary>
        internal override void UpdateChartFromPage()
        {
            NChart chart = chartDocument.Charts[0];

            // update projection
            chart.Projection.SetPredefinedProjection(GetSelectedProjection());

			// update position of the chart
            float x = m_LeftMarginScroll.Value;
            // Scroll values are used directly as percentages of the parent. The bars keep the
            // default range of 0 to 100, and with LargeChange 1 the thumb can reach 100.
            float y = m_TopMarginScroll.Value;
            float width = m_RightMarginScroll.Value - m_LeftMarginScroll.Value;
            // Width and height are the spans between opposite margins. For example, the defaults
            // left 10, right 90, top 10 and bottom 90 place the chart at (10%, 10%) with a size of
            // 80% by 80%.
            float height = m_BottomMarginScroll.Value - m_TopMarginScroll.Value;
            chart.Location = new NPointL(new NLength(x, NRelativeUnit.ParentPercentage), new NLength(y, NRelativeUnit.ParentPercentage));
            chart.Size = new NSizeL(new NLength(width, NRelativeUnit.ParentPercentage), new NLength(height, NRelativeUnit.ParentPercentage));
            chart.Dock = DockStyle.None;

			// update bounds mode
			chart.BoundsMode = (BoundsMode)m_BoundsModeCombo.SelectedIndex;

			// update preview
			m_WizardForm.UpdatePreviewChart();
        }

        /// <summary>
        /// Loads the page from the chart's current projection. Margins and bounds mode are not read
        /// from the chart; each call resets them to None and 10/90.
        /// </summary>
        internal override void UpdatePageFromChart()
        {
            // get the projection type of the chart
            PredefinedProjection eProjection = GetPredefinedProjection(chartDocument.Charts[0].Projection);

            // Set before any control is touched. Without it, the selection and each of the four
            // scroll assignments would fire a handler that writes a half-updated layout to the
            // chart and preview.
            m_bIgnoreUpdate = true;

			// update the listbox with the predefined projections
            AddCompatibleProjections(eProjection);
            // For every projection GetPredefinedProjection can return, the list just built
            // contains that same projection, so the search always finds it here.
            SetSelectedProjection(eProjection);

            // IsUsing3D, as defined in PageBase, returns true, so the list stays enabled.
            m_ProjectionsList.Enabled = IsUsing3D;

			// update the page to default values
			m_BoundsModeCombo.SelectedIndex = 0;
			// These defaults are only shown on the page here; they reach the chart the next time
			// UpdateChartFromPage runs.
			m_LeftMarginScroll.Value = 10;
			m_RightMarginScroll.Value = 90;
			m_TopMarginScroll.Value = 10;
			m_BottomMarginScroll.Value = 90;

            m_bIgnoreUpdate = false;
        }

        /// <summary>
        /// If nothing is selected, SelectedItem is null and reading m_nProjection throws. Callers
        /// therefore rely on UpdatePageFromChart having selected an entry.
        /// </summary>
        private PredefinedProjection GetSelectedProjection()
		{
			NWizardProjectionInfo prjInfo = (NWizardProjectionInfo)m_ProjectionsList.SelectedItem;
			return prjInfo.m_nProjection;
		}

		/// <summary>
		/// Linear search by projection value over the current list entries; when none matches, the
		/// first entry is selected instead.
		/// </summary>
		private void SetSelectedProjection(PredefinedProjection proj)
		{
			int count = m_ProjectionsList.Items.Count;
			for(int i=0;i<count;i++)
			{
				NWizardProjectionInfo prjInfo = (NWizardProjectionInfo)m_ProjectionsList.Items[i];
				if(prjInfo.m_nProjection == proj)
				{
					m_ProjectionsList.SelectedIndex = i;
					return;
				}
			}

			m_ProjectionsList.SelectedIndex = 0;
		}

        /// <summary>
        /// Classifies a projection into one of ten PredefinedProjection values, using its type,
        /// viewer rotation, elevation, rotation and X depth. Orthogonal Horizontal Left/Right,
        /// Orthogonal Half Rotated, Orthogonal Half Elevated and Perspective Horizontal Left/Right
        /// are never returned here, although the lists below still offer them.
        /// </summary>
        private PredefinedProjection GetPredefinedProjection(NProjection projection)
        {
            // Any projection type other than Orthogonal falls through to the perspective branch.
            if(projection.Type == ProjectionType.Orthogonal)
            {
                // check if it is a horizontal orthogonal projection
                if(projection.ViewerRotation == 90)
                    return PredefinedProjection.OrthogonalHalfHorizontalRight;
                else if(projection.ViewerRotation == 270)
                    return PredefinedProjection.OrthogonalHalfHorizontalLeft;

                // rotation is 0

                if(projection.Elevation == 0)	// normal and half?
                {
                    // At zero elevation, a zero X depth gives plain Orthogonal; any other depth
                    // gives Orthogonal Half.
                    if(projection.XDepth == 0)
                        return PredefinedProjection.Orthogonal;

                    return PredefinedProjection.OrthogonalHalf;
                }

                // Elevation 90 maps to Orthogonal Top; any other non-zero elevation, for example
                // 20, maps to Orthogonal Elevated.
                if(projection.Elevation == 90)
                    return PredefinedProjection.OrthogonalTop;

                return PredefinedProjection.OrthogonalElevated;
            }
            else // Perspective
            {
                // Perspective rotation alone, with no elevation, maps to Perspective Rotated.
                if(projection.Rotation != 0 && projection.Elevation != 0)
                    return PredefinedProjection.PerspectiveTilted;
                else if(projection.Elevation != 0)
                    return PredefinedProjection.PerspectiveElevated;
                else if(projection.Rotation != 0)
                    return PredefinedProjection.PerspectiveRotated;
                else
                    return PredefinedProjection.Perspective;
            }
        }

        /// <summary>
        /// Updates the list with compatible 3d projections
        /// </summary>
        /// <param name="proj">Projection type of the currently selected chart.</param>
        private void AddCompatibleProjections(PredefinedProjection proj)
        {
            // remove all items
            m_ProjectionsList.Items.Clear();

            // Every value GetPredefinedProjection returns has a case here, so the default branch,
            // which leaves the list empty, is not reached from UpdatePageFromChart.
            switch(proj)
            {
                default:
                    return;
                // Any member of this group yields the same six-entry list, so the user can switch
                // among all six.
                case PredefinedProjection.Orthogonal:
                case PredefinedProjection.OrthogonalHalf:
                case PredefinedProjection.OrthogonalHalfRotated:
                case PredefinedProjection.Perspective:
                case PredefinedProjection.PerspectiveRotated:
                case PredefinedProjection.PerspectiveTilted:
                    m_ProjectionsList.Items.Add(m_prjOrthogonal);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHalf);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHalfRotated);
                    m_ProjectionsList.Items.Add(m_prjPerspective);
                    m_ProjectionsList.Items.Add(m_prjPerspectiveRotated);
                    m_ProjectionsList.Items.Add(m_prjPerspectiveTilted);
                    break;
                // Horizontal-left projections are offered only with each other, and
                // horizontal-right ones likewise below.
                case PredefinedProjection.OrthogonalHorizontalLeft:
                case PredefinedProjection.OrthogonalHalfHorizontalLeft:
                case PredefinedProjection.PerspectiveHorizontalLeft:
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHorizontalLeft);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHalfHorizontalLeft);
                    m_ProjectionsList.Items.Add(m_prjPerspectiveHorizontalLeft);
                    break;
                case PredefinedProjection.OrthogonalHorizontalRight:
                case PredefinedProjection.OrthogonalHalfHorizontalRight:
                case PredefinedProjection.PerspectiveHorizontalRight:
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHorizontalRight);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHalfHorizontalRight);
                    m_ProjectionsList.Items.Add(m_prjPerspectiveHorizontalRight);
                    break;
                // The elevated group also offers plain Orthogonal, giving four entries.
                case PredefinedProjection.OrthogonalElevated:
                case PredefinedProjection.OrthogonalHalfElevated:
                case PredefinedProjection.PerspectiveElevated:
                    m_ProjectionsList.Items.Add(m_prjOrthogonal);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalElevated);
                    m_ProjectionsList.Items.Add(m_prjOrthogonalHalfElevated);						
                    m_ProjectionsList.Items.Add(m_prjPerspectiveElevated);
                    break;
                // The top view is the only entry in its own list.
                case PredefinedProjection.OrthogonalTop:
                    m_ProjectionsList.Items.Add(m_prjOrthogonalTop);
                    break;
			}
		}

        /// <summary>
        /// A new projection is applied at once, together with the current margins and bounds mode.
        /// </summary>
        private void ProjectionsList_SelectedIndexChanged(object sender, EventArgs e)
		{
            if(m_bIgnoreUpdate)
                return;

            this.UpdateChartFromPage();
        }

        private void LeftMarginScroll_ValueChanged(object sender, EventArgs e)
        {
            if(m_bIgnoreUpdate)
                return;

            // Keeps left at or below right. For example, with right at 40, dragging left to 55
            // sets left to 40, giving width 0.
            if(m_LeftMarginScroll.Value > m_RightMarginScroll.Value)
                m_LeftMarginScroll.Value = m_RightMarginScroll.Value;
            
            this.UpdateChartFromPage();
        }

        private void RightMarginScroll_ValueChanged(object sender, EventArgs e)
        {
            if(m_bIgnoreUpdate)
                return;

            // Mirror of the left rule: right never drops below left.
            if(m_RightMarginScroll.Value < m_LeftMarginScroll.Value)
                m_RightMarginScroll.Value = m_LeftMarginScroll.Value;
            
            this.UpdateChartFromPage();
        }

        private void TopMarginScroll_ValueChanged(object sender, EventArgs e)
        {
            if(m_bIgnoreUpdate)
                return;

            // Keeps top at or below bottom, so the height stays zero or positive.
            if(m_TopMarginScroll.Value > m_BottomMarginScroll.Value)
                m_TopMarginScroll.Value = m_BottomMarginScroll.Value;
            
            this.UpdateChartFromPage();
        }

        /// <summary>
        /// Applies the same bottom-at-or-above-top rule as m_BottomMarginScroll_ValueChanged.
        /// </summary>
        private void BottomMarginScroll_ValueChanged(object sender, ScrollBarEventArgs e)
        {
            if(m_bIgnoreUpdate)
                return;

            if(m_BottomMarginScroll.Value < m_TopMarginScroll.Value)
                m_BottomMarginScroll.Value = m_TopMarginScroll.Value;
            
            this.UpdateChartFromPage();
        }


        /// <summary>
        /// A new bounds mode is written together with the current projection and margins.
        /// </summary>
        private void BoundsModeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
			if(m_bIgnoreUpdate)
				return;

			this.UpdateChartFromPage();
		}

		#endregion
	}
}
