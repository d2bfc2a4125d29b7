namespace Cymevio.Charting.Win
{
	public class PageAxes : PageBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private bool m_bIgnoreUpdate;
		private System.Collections.ArrayList m_AxisOptions;
		private System.Windows.Forms.GroupBox m_GroupBox1;
		private System.Windows.Forms.ComboBox m_AxisCombo;
		private System.Windows.Forms.Label m_Label1;
		private System.Windows.Forms.CheckBox m_ShowAxisCheck;
		private System.Windows.Forms.Label m_Label2;
		private System.Windows.Forms.TextBox m_AxisTitle;
		private System.Windows.Forms.Label m_Label4;
		private System.Windows.Forms.ComboBox m_LabelLayoutCombo;
		private System.Windows.Forms.Label m_Label3;
		private System.Windows.Forms.ComboBox m_FormatCombo;
		private System.Windows.Forms.FontDialog m_TitleFontDlg;
		private System.Windows.Forms.Button m_BtnTitleFont;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// m_AxisCombo
			// 
			this.m_AxisCombo = new System.Windows.Forms.ComboBox();
			this.m_Label1 = new System.Windows.Forms.Label();
			//
			// m_ShowAxisCheck
			//
			this.m_ShowAxisCheck = new System.Windows.Forms.CheckBox();
			//
			// m_AxisTitle
			//
			this.m_AxisTitle = new System.Windows.Forms.TextBox();
			//
			// m_Label2
			//
			this.m_Label2 = new System.Windows.Forms.Label();
			//
			// m_BtnTitleFont
			//
			this.m_BtnTitleFont = new System.Windows.Forms.Button();
			//
			// m_Label4
			//
			this.m_Label4 = new System.Windows.Forms.Label();
			//
			// m_FormatCombo
			//
			this.m_FormatCombo = new System.Windows.Forms.ComboBox();
			//
			// m_Label3
			//
			this.m_Label3 = new System.Windows.Forms.Label();
			//
			// m_LabelLayoutCombo
			//
			this.m_LabelLayoutCombo = new System.Windows.Forms.ComboBox();
			//
			// m_TitleFontDlg
			//
			this.m_TitleFontDlg = new System.Windows.Forms.FontDialog();
			// 
			// m_GroupBox1
			//
			this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
			this.m_GroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.m_GroupBox1.Controls.Add(this.m_ShowAxisCheck);
			this.m_GroupBox1.Controls.Add(this.m_BtnTitleFont);
			this.m_GroupBox1.Controls.Add(this.m_Label2);
			this.m_GroupBox1.Controls.Add(this.m_AxisTitle);
			this.m_GroupBox1.Controls.Add(this.m_Label4);
			this.m_GroupBox1.Controls.Add(this.m_LabelLayoutCombo);
			this.m_GroupBox1.Controls.Add(this.m_FormatCombo);
			this.m_GroupBox1.Controls.Add(this.m_Label3);
			this.m_GroupBox1.Location = new System.Drawing.Point(8, 43);
			this.m_GroupBox1.Name = "m_GroupBox1";
			this.m_GroupBox1.Size = new System.Drawing.Size(213, 221);
			this.m_GroupBox1.TabIndex = 8;
			this.m_GroupBox1.TabStop = false;
			// 
			// m_AxisCombo
			// 
			this.m_AxisCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_AxisCombo.Location = new System.Drawing.Point(51, 16);
			this.m_AxisCombo.Name = "m_AxisCombo";
			this.m_AxisCombo.Size = new System.Drawing.Size(170, 21);
			this.m_AxisCombo.TabIndex = 1;
			this.m_AxisCombo.SelectedIndexChanged += new System.EventHandler(this.AxisCombo_SelectedIndexChanged);
			//
			// m_Label1
			//
			this.m_Label1.Location = new System.Drawing.Point(4, 16);
			this.m_Label1.Name = "m_Label1";
			this.m_Label1.Size = new System.Drawing.Size(41, 16);
			this.m_Label1.TabIndex = 0;
			this.m_Label1.Text = "Axis:";
			//
			// m_ShowAxisCheck
			//
			this.m_ShowAxisCheck.Location = new System.Drawing.Point(14, 19);
			this.m_ShowAxisCheck.Name = "m_ShowAxisCheck";
			this.m_ShowAxisCheck.Size = new System.Drawing.Size(165, 18);
			this.m_ShowAxisCheck.TabIndex = 0;
			this.m_ShowAxisCheck.Text = "Show Axis";
			this.m_ShowAxisCheck.CheckedChanged += new System.EventHandler(this.ShowAxisCheck_CheckedChanged);
			//
			// m_AxisTitle
			//
			this.m_AxisTitle.Location = new System.Drawing.Point(14, 67);
			this.m_AxisTitle.Name = "m_AxisTitle";
			this.m_AxisTitle.Size = new System.Drawing.Size(190, 20);
			this.m_AxisTitle.TabIndex = 2;
			this.m_AxisTitle.TextChanged += new System.EventHandler(this.AxisTitle_TextChanged);
			//
			// m_Label2
			//
			this.m_Label2.Location = new System.Drawing.Point(11, 49);
			this.m_Label2.Name = "m_Label2";
			this.m_Label2.Size = new System.Drawing.Size(175, 15);
			this.m_Label2.TabIndex = 1;
			this.m_Label2.Text = "Axis Title:";
			//
			// m_BtnTitleFont
			//
			this.m_BtnTitleFont.Location = new System.Drawing.Point(14, 93);
			this.m_BtnTitleFont.Name = "m_BtnTitleFont";
			this.m_BtnTitleFont.Size = new System.Drawing.Size(96, 21);
			this.m_BtnTitleFont.TabIndex = 3;
			this.m_BtnTitleFont.Text = "Title Font...";
			this.m_BtnTitleFont.Click += new System.EventHandler(this.BtnTitleFont_Click);
			//
			// m_Label4
			//
			this.m_Label4.Location = new System.Drawing.Point(11, 173);
			this.m_Label4.Name = "m_Label4";
			this.m_Label4.Size = new System.Drawing.Size(184, 14);
			this.m_Label4.TabIndex = 6;
			this.m_Label4.Text = "Formatting:";
			//
			// m_FormatCombo
			//
			this.m_FormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_FormatCombo.Location = new System.Drawing.Point(14, 190);
			this.m_FormatCombo.Name = "m_FormatCombo";
			this.m_FormatCombo.Size = new System.Drawing.Size(190, 21);
			this.m_FormatCombo.TabIndex = 7;
			this.m_FormatCombo.SelectedIndexChanged += new System.EventHandler(this.FormatCombo_SelectedIndexChanged);
			//
			// m_Label3
			//
			this.m_Label3.Location = new System.Drawing.Point(15, 125);
			this.m_Label3.Name = "m_Label3";
			this.m_Label3.Size = new System.Drawing.Size(180, 15);
			this.m_Label3.TabIndex = 4;
			this.m_Label3.Text = "Labels Layout:";
			//
			// m_LabelLayoutCombo
			//
			this.m_LabelLayoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_LabelLayoutCombo.Location = new System.Drawing.Point(14, 143);
			this.m_LabelLayoutCombo.Name = "m_LabelLayoutCombo";
			this.m_LabelLayoutCombo.Size = new System.Drawing.Size(190, 21);
			this.m_LabelLayoutCombo.TabIndex = 5;
			this.m_LabelLayoutCombo.SelectedIndexChanged += new System.EventHandler(this.LabelLayoutCombo_SelectedIndexChanged);
			//
			// PageAxes
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.m_GroupBox1);
			this.Controls.Add(this.m_AxisCombo);
			this.Controls.Add(this.m_Label1);
			this.Name = "PageAxes";
			this.Size = new System.Drawing.Size(230, 274);
			m_GroupBox1.ResumeLayout(false);
			m_GroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		public PageAxes()      
		{
			InitializeComponent();

			this.Dock = System.Windows.Forms.DockStyle.Fill;

			m_AxisOptions = new System.Collections.ArrayList();
			m_AxisOptions.Add(new AxisWizardOptions());
			m_AxisOptions.Add(new AxisWizardOptions());
			m_AxisOptions.Add(new AxisWizardOptions());
			m_AxisOptions.Add(new AxisWizardOptions());
			m_AxisOptions.Add(new AxisWizardOptions());

			m_bIgnoreUpdate = true;

			// Fill the LabelLayout combo:
			foreach (System.Enum e in System.Enum.GetValues(typeof(Nevron.Chart.PredefinedTextLayout))) {
				m_LabelLayoutCombo.Items.Add(e);
			}
			m_LabelLayoutCombo.SelectedIndex = 0;
			m_FormatCombo.Items.Add("Currency");
			m_FormatCombo.Items.Add("General");
			m_FormatCombo.Items.Add("Percentage");
			m_FormatCombo.Items.Add("Scientific");
			m_FormatCombo.Items.Add("Date");
			m_FormatCombo.SelectedIndex = 1;
			m_bIgnoreUpdate = false;
		}

		internal override void UpdateChartFromPage()
		{
			Nevron.Chart.NChart chart = chartDocument.Charts[0];
			WizardAxisMode axisMode = GetWizardAxisMode(chart);
			if (axisMode == WizardAxisMode.NoAxes) {
				return;
			}

			if (axisMode == WizardAxisMode.PolarAxes) {
				AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[0];
				Nevron.Chart.NAxis axis = chart.Axis(Nevron.Chart.StandardAxis.PolarOrRadarAxis);
				UpdateAxisFromOptions(axis, options);
			}
			else if (axisMode == WizardAxisMode.RadarAxes) {
				AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[0];
				Nevron.Chart.NAxis axis = chart.Axis(Nevron.Chart.StandardAxis.PrimaryY);
				UpdateAxisFromOptions(axis, options);
			}
			else {
				for (int nAxisIndex = 0; nAxisIndex < m_AxisOptions.Count; nAxisIndex++) {
					AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[nAxisIndex];
					Nevron.Chart.NAxis axis = chart.Axes[nAxisIndex];
					UpdateAxisFromOptions(axis, options);
				}
			}

			m_WizardForm.UpdatePreviewChart();
		}
		internal override void UpdatePageFromChart()
		{
			Nevron.Chart.NChart chart = chartDocument.Charts[0];
			WizardAxisMode axisMode = GetWizardAxisMode(chart);

			// Disable the controls:
			if (axisMode == WizardAxisMode.NoAxes) {
				m_bIgnoreUpdate = true;
				m_AxisCombo.Items.Clear();
				m_AxisCombo.Enabled = false;
				m_GroupBox1.Enabled = false;
				m_bIgnoreUpdate = false;
				return;
			}
			m_bIgnoreUpdate = true;
			m_AxisCombo.Items.Clear();
			m_AxisCombo.Enabled = true;
			m_GroupBox1.Enabled = true;

			// Update the page:
			if (axisMode == WizardAxisMode.PolarAxes) {
				Nevron.Chart.NAxis axis = chart.Axis(Nevron.Chart.StandardAxis.PolarOrRadarAxis);
				AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[0];
				UpdateOptionsFromAxis(options, axis);
				m_AxisCombo.Items.Add("Polar Axis");
			}
			else if (axisMode == WizardAxisMode.RadarAxes) {
				Nevron.Chart.NAxis axis = chart.Axis(Nevron.Chart.StandardAxis.PrimaryY);
				AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[0];
				UpdateOptionsFromAxis(options, axis);
				m_AxisCombo.Items.Add("Radar Axis");
			}
			else {
				for (int nAxisIndex = 0; nAxisIndex < m_AxisOptions.Count; nAxisIndex++) {
					AxisWizardOptions options = (AxisWizardOptions)m_AxisOptions[nAxisIndex];
					Nevron.Chart.NAxis axis = chart.Axes[nAxisIndex];
					UpdateOptionsFromAxis(options, axis);
				}
				m_AxisCombo.Items.Add("Primary Y Axis");
				m_AxisCombo.Items.Add("Secondary Y Axis");
				m_AxisCombo.Items.Add("Primary X Axis");
				m_AxisCombo.Items.Add("Secondary X Axis");
				m_AxisCombo.Items.Add("Depth Axis");
			}
			m_AxisCombo.SelectedIndex = 0;

			m_bIgnoreUpdate = false;

			OnSelectedAxisChanged();
		}
		
		private WizardAxisMode GetWizardAxisMode(Nevron.Chart.NChart chart)
		{
			if (chart is Nevron.Chart.NCartesianChart) {
				return WizardAxisMode.CubeAxes;
			}
			if (chart is Nevron.Chart.NPolarChart) {
				return WizardAxisMode.PolarAxes;
			}
			if (chart is Nevron.Chart.NRadarChart) {
				return WizardAxisMode.RadarAxes;
			}
			if (chart is Nevron.Chart.NPieChart) {
				return WizardAxisMode.NoAxes;
			}
			if (chart is Nevron.Chart.NFunnelChart) {
				return WizardAxisMode.NoAxes;
			}
			if (chart is Nevron.Chart.NVennChart) {
				return WizardAxisMode.NoAxes;
			}
			return WizardAxisMode.CubeAxes;
		}
		private void UpdateAxisFromOptions(Nevron.Chart.NAxis axis, AxisWizardOptions opt)
		{
			// axis visibility and title
			axis.Visible = opt.m_bShowAxis;
			Nevron.Chart.NStandardScaleConfigurator scaleConfigurator = (Nevron.Chart.NStandardScaleConfigurator)axis.ScaleConfigurator;
			scaleConfigurator.Title.Text = opt.m_sAxisTitle;
			scaleConfigurator.Title.TextStyle = opt.m_TitleTextStyle;

			// label layout
			axis.SetPredefinedTextLayout((Nevron.Chart.PredefinedTextLayout)opt.m_nLayoutIndex);

			// label format
			switch (opt.m_nFormattingIndex) {
				case 0:
					scaleConfigurator.LabelValueFormatter = new Nevron.Dom.NNumericValueFormatter(
						Nevron.NumericValueFormat.Currency);
					break;
				case 1:
					scaleConfigurator.LabelValueFormatter = new Nevron.Dom.NNumericValueFormatter(
						Nevron.NumericValueFormat.General);
					break;
				case 2:
					scaleConfigurator.LabelValueFormatter = new Nevron.Dom.NNumericValueFormatter(
						Nevron.NumericValueFormat.Percentage);
					break;
				case 3:
					scaleConfigurator.LabelValueFormatter = new Nevron.Dom.NNumericValueFormatter(
						Nevron.NumericValueFormat.Scientific);
					break;
				case 4:
					scaleConfigurator.LabelValueFormatter = new Nevron.Dom.NDateTimeValueFormatter(Nevron.DateTimeValueFormat.FullDateTime);
					break;
			}
		}
		private void UpdateOptionsFromAxis(AxisWizardOptions opt, Nevron.Chart.NAxis axis)
		{
			Nevron.Chart.NStandardScaleConfigurator scaleConfigurator = (Nevron.Chart.NStandardScaleConfigurator)axis.ScaleConfigurator;

			// title and visibility
			opt.m_bShowAxis = axis.Visible;
			opt.m_sAxisTitle = scaleConfigurator.Title.Text;
			opt.m_TitleTextStyle = (Nevron.GraphicsCore.NTextStyle)scaleConfigurator.Title.TextStyle.Clone();
			opt.m_bNumericScale = !(scaleConfigurator is Nevron.Chart.NOrdinalScaleConfigurator);

			// text layout
			if (scaleConfigurator.LabelStyle.Angle.CustomAngle != 0.0f) {
				opt.m_nLayoutIndex = 2;
			}
			else {
				opt.m_nLayoutIndex = 0;
			}

			// formatter
			if (scaleConfigurator.LabelValueFormatter is Nevron.Dom.NDateTimeValueFormatter) {
				opt.m_nFormattingIndex = 4;
			}
			else if (scaleConfigurator.LabelValueFormatter is Nevron.Dom.NNumericValueFormatter) {
				Nevron.Dom.NNumericValueFormatter formatter = (Nevron.Dom.NNumericValueFormatter)scaleConfigurator.LabelValueFormatter;

				if (formatter.FormatSpecifier == "C") {
					opt.m_nFormattingIndex = 0;
				}
				else if (formatter.FormatSpecifier == "G") {
					opt.m_nFormattingIndex = 1;
				}
				else if (formatter.FormatSpecifier == "P") {
					opt.m_nFormattingIndex = 2;
				}
				else if (formatter.FormatSpecifier == "E") {
					opt.m_nFormattingIndex = 3;
				}
				else {
					opt.m_nFormattingIndex = 1;
				}
			}
			else {
				opt.m_nFormattingIndex = 1;
			}
		}
		private void OnSelectedAxisChanged()
		{
			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];

			m_bIgnoreUpdate = true;
			m_ShowAxisCheck.Checked = opt.m_bShowAxis;
			m_AxisTitle.Text = opt.m_sAxisTitle;
			m_LabelLayoutCombo.SelectedIndex = opt.m_nLayoutIndex;
			m_FormatCombo.Enabled = opt.m_bNumericScale;
			m_FormatCombo.SelectedIndex = opt.m_nFormattingIndex;
			m_bIgnoreUpdate = false;
		}

		private void AxisCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreUpdate) {
				return;
			}
			OnSelectedAxisChanged();
			UpdateChartFromPage();
		}

		private void ShowAxisCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreUpdate) {
				return;
			}
			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];
			opt.m_bShowAxis = m_ShowAxisCheck.Checked;
			UpdateChartFromPage();
		}

		private void AxisTitle_TextChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreUpdate) {
				return;
			}
			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];
			opt.m_sAxisTitle = m_AxisTitle.Text;
			UpdateChartFromPage();
		}

		private void LabelLayoutCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreUpdate) {
				return;
			}

			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];
			opt.m_nLayoutIndex = m_LabelLayoutCombo.SelectedIndex;
			UpdateChartFromPage();
		}

		private void FormatCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreUpdate) {
				return;
			}
			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];
			opt.m_nFormattingIndex = m_FormatCombo.SelectedIndex;
			UpdateChartFromPage();
		}

		private void BtnTitleFont_Click(object sender, System.EventArgs e)
		{
			int nSelectedIndex = m_AxisCombo.SelectedIndex;
			AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nSelectedIndex];
			Nevron.GraphicsCore.NTextStyle textStyle;

			if (Nevron.Editors.NTextStyleTypeEditor.Edit(opt.m_TitleTextStyle, out textStyle)) {
				opt.m_TitleTextStyle = textStyle;
			}
			UpdateChartFromPage();
		}
	}
}
