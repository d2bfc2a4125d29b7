namespace Cymevio.Charting.Win
{
	public class PageLegend : PageBase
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
		private System.Windows.Forms.CheckBox m_LegendShadowCheck;
		private System.Windows.Forms.CheckBox m_ShowLegendCheck;
		private System.Windows.Forms.Label m_Label1;
		private System.Windows.Forms.Label m_Label2;
		private System.Windows.Forms.Label m_Label4;
		private DevComponents.DotNetBar.Controls.ComboBoxEx m_PositionCombo;
		private DevComponents.DotNetBar.Controls.ComboBoxEx m_DataModeCombo;
		private System.Windows.Forms.TextBox m_HeaderEdit;
		private System.Windows.Forms.Button m_ColorButton;
		private System.Windows.Forms.ColorDialog m_ColorDlg;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_Label4 = new System.Windows.Forms.Label();
			this.m_HeaderEdit = new System.Windows.Forms.TextBox();
			this.m_Label1 = new System.Windows.Forms.Label();
			this.m_PositionCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.m_Label2 = new System.Windows.Forms.Label();
			this.m_DataModeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.m_LegendShadowCheck = new System.Windows.Forms.CheckBox();
			this.m_ShowLegendCheck = new System.Windows.Forms.CheckBox();
			this.m_ColorButton = new System.Windows.Forms.Button();
			this.m_ColorDlg = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			this.m_Label4.Location = new System.Drawing.Point(5, 164);
			this.m_Label4.Name = "m_Label4";
			this.m_Label4.Size = new System.Drawing.Size(182, 16);
			this.m_Label4.TabIndex = 6;
			this.m_Label4.Text = "Header Text:";
			this.m_HeaderEdit.Location = new System.Drawing.Point(5, 183);
			this.m_HeaderEdit.Name = "m_HeaderEdit";
			this.m_HeaderEdit.Size = new System.Drawing.Size(182, 20);
			this.m_HeaderEdit.TabIndex = 7;
			this.m_HeaderEdit.TextChanged += new System.EventHandler(this.HeaderEdit_TextChanged);
			this.m_Label1.Location = new System.Drawing.Point(5, 59);
			this.m_Label1.Name = "m_Label1";
			this.m_Label1.Size = new System.Drawing.Size(182, 16);
			this.m_Label1.TabIndex = 2;
			this.m_Label1.Text = "Legend Position:";
			this.m_PositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_PositionCombo.Items.AddRange(new object[] {
			"Top",
			"Bottom",
			"Left",
			"Right",
			"Top-Right",
			"Top-Left",
			"Bottom-Right",
			"Bottom-Left"});
			this.m_PositionCombo.Location = new System.Drawing.Point(5, 78);
			this.m_PositionCombo.Name = "m_PositionCombo";
			this.m_PositionCombo.Size = new System.Drawing.Size(182, 21);
			this.m_PositionCombo.TabIndex = 3;
			this.m_PositionCombo.SelectedIndexChanged += new System.EventHandler(this.PositionCombo_SelectedIndexChanged);
			this.m_Label2.Location = new System.Drawing.Point(5, 110);
			this.m_Label2.Name = "m_Label2";
			this.m_Label2.Size = new System.Drawing.Size(182, 16);
			this.m_Label2.TabIndex = 4;
			this.m_Label2.Text = "Legend Data Mode:";
			this.m_DataModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_DataModeCombo.Location = new System.Drawing.Point(5, 130);
			this.m_DataModeCombo.Name = "m_DataModeCombo";
			this.m_DataModeCombo.Size = new System.Drawing.Size(182, 21);
			this.m_DataModeCombo.TabIndex = 5;
			this.m_DataModeCombo.SelectedIndexChanged += new System.EventHandler(this.DataModeCombo_SelectedIndexChanged);
			this.m_LegendShadowCheck.Location = new System.Drawing.Point(5, 32);
			this.m_LegendShadowCheck.Name = "m_LegendShadowCheck";
			this.m_LegendShadowCheck.Size = new System.Drawing.Size(178, 18);
			this.m_LegendShadowCheck.TabIndex = 1;
			this.m_LegendShadowCheck.Text = "Show Legend Shadow";
			this.m_LegendShadowCheck.CheckedChanged += new System.EventHandler(this.LegendShadowCheck_CheckedChanged);
			this.m_ShowLegendCheck.Location = new System.Drawing.Point(5, 6);
			this.m_ShowLegendCheck.Name = "m_ShowLegendCheck";
			this.m_ShowLegendCheck.Size = new System.Drawing.Size(176, 18);
			this.m_ShowLegendCheck.TabIndex = 0;
			this.m_ShowLegendCheck.Text = "Show Legend";
			this.m_ShowLegendCheck.CheckedChanged += new System.EventHandler(this.ShowLegendCheck_CheckedChanged);
			this.m_ColorButton.Location = new System.Drawing.Point(5, 209);
			this.m_ColorButton.Name = "m_ColorButton";
			this.m_ColorButton.Size = new System.Drawing.Size(126, 22);
			this.m_ColorButton.TabIndex = 8;
			this.m_ColorButton.Text = "Legend Color...";
			this.m_ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			this.Controls.Add(this.m_ColorButton);
			this.Controls.Add(this.m_Label4);
			this.Controls.Add(this.m_HeaderEdit);
			this.Controls.Add(this.m_Label1);
			this.Controls.Add(this.m_PositionCombo);
			this.Controls.Add(this.m_Label2);
			this.Controls.Add(this.m_DataModeCombo);
			this.Controls.Add(this.m_LegendShadowCheck);
			this.Controls.Add(this.m_ShowLegendCheck);
			this.Name = "NPageLegend";
			this.Size = new System.Drawing.Size(230, 236);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public PageLegend()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		internal override void UpdateChartFromPage()
		{
			if (m_bIgnoreUpdate) {
				return;
			}

			Nevron.Chart.NChart chart = chartDocument.Charts[0];

			Nevron.Chart.NLegend legend = chartDocument.Legends[0];
			legend.Mode = m_ShowLegendCheck.Checked ? Nevron.Chart.LegendMode.DrawCustomLegend :
				Nevron.Chart.LegendMode.DoNotDrawLegend;

			legend.SetPredefinedLegendStyle((Nevron.Chart.PredefinedLegendStyle)m_PositionCombo.SelectedIndex);

			((Nevron.Chart.NLegendTitle)legend.Header).Text = m_HeaderEdit.Text;
			legend.ShadowStyle.Type = m_LegendShadowCheck.Checked ? Nevron.GraphicsCore.ShadowType.Flat :
				Nevron.GraphicsCore.ShadowType.None;
			legend.FillStyle = new Nevron.GraphicsCore.NColorFillStyle(
				new Nevron.GraphicsCore.NArgbColor(m_ColorDlg.Color));

			Nevron.Chart.SeriesLegendMode mode = Nevron.Chart.SeriesLegendMode.DrawSeries;
			WizardLegendMode legendMode = GetWizardLegendMode(chart);
			if (legendMode == WizardLegendMode.NoLegend) {
				mode = Nevron.Chart.SeriesLegendMode.DoNotDrawSeries;
			}
			else {
				if (m_DataModeCombo.SelectedIndex == 1) {
					if (legendMode == WizardLegendMode.SeriesData) {
						mode = Nevron.Chart.SeriesLegendMode.DrawLegendData;
					}
					else {
						mode = Nevron.Chart.SeriesLegendMode.DrawSeries | Nevron.Chart.SeriesLegendMode.DrawLegendData;
					}
				}
			}

			foreach (Nevron.Chart.NSeriesBase series in chart.Series) {
				series.Legend.Mode = mode;
			}

			m_WizardForm.UpdatePreviewChart();
		}
		internal override void UpdatePageFromChart()
		{
			Nevron.Chart.NLegend legend = chartDocument.Legends[0];
			Nevron.Chart.NChart chart = chartDocument.Charts[0];

			WizardLegendMode legendMode = GetWizardLegendMode(chart);

			m_bIgnoreUpdate = true;

			bool bEnable = (legendMode != WizardLegendMode.NoLegend);
			m_ShowLegendCheck.Enabled = bEnable;
			m_LegendShadowCheck.Enabled = bEnable;
			m_DataModeCombo.Enabled = bEnable;
			m_PositionCombo.Enabled = bEnable;
			m_HeaderEdit.Enabled = bEnable;
			m_ColorButton.Enabled = bEnable;

			string sCustomDataText = (legendMode == WizardLegendMode.SeriesData ? "Data Items" :
				"Custom Data");
			m_DataModeCombo.Items.Clear();
			m_DataModeCombo.Items.Add("Series");
			m_DataModeCombo.Items.Add(sCustomDataText);
			m_DataModeCombo.SelectedIndex = 0;

			m_ShowLegendCheck.Checked = legend.Mode != Nevron.Chart.LegendMode.DoNotDrawLegend;
			m_PositionCombo.SelectedIndex = (int)Nevron.Chart.PredefinedLegendStyle.TopRight;
			m_ColorDlg.Color = legend.FillStyle.GetPrimaryColor().ToColor();
			m_LegendShadowCheck.Checked = !(legend.ShadowStyle.Type == Nevron.GraphicsCore.ShadowType.None);
			m_HeaderEdit.Text = ((Nevron.Chart.NLegendTitle)legend.Header).Text;
			m_bIgnoreUpdate = false;
		}
		
		private WizardLegendMode GetWizardLegendMode(Nevron.Chart.NChart chart)
		{
			if (chart.Series.Count == 0) {
				return WizardLegendMode.SeriesData;
			}
			
			Nevron.Chart.NSeriesBase series = chart.Series[0];

			if (series is Nevron.Chart.NSurfaceSeriesBase) {
				return WizardLegendMode.CustomData;
			}
			if (series is Nevron.Chart.NVennSeries) {
				return WizardLegendMode.NoLegend;
			}

			return WizardLegendMode.SeriesData;
		}
		private void ShowLegendCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();
		}

		private void LegendShadowCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();
		}

		private void PositionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();
		}

		private void DataModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();
		}

		private void HeaderEdit_TextChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();
		}

		private void ColorButton_Click(object sender, System.EventArgs e)
		{
			m_ColorDlg.ShowDialog();
			UpdateChartFromPage();
		}
	}
}
