/*
 * Runs the chart-type step of a wizard: a chart-type list, a subtype list and a 2D/3D combo, with
 * a sample chart rebuilt in the wizard's chart document whenever the chosen subtype changes.
 * Control moves from the 2D/3D handler into PopulateChartTypeList, then from the type list into
 * PopulateChartSubtypeList, and from the subtype list into UpdateChartFromPage and
 * UpdateChartSeries. Those two clear the document and call one Create...Series builder. The
 * ChartData given to InitData is shared state: the handlers write the chosen type, subtype and 3D
 * flag into it, and the bar, line and area builders read its series list. InitData must run before
 * any selection handler fires, because every handler reads that object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Nevron;
using Nevron.Chart;
using Nevron.Collections;
using Nevron.Dom;
using Nevron.GraphicsCore;
using DevComponents.DotNetBar.Controls;
using Cymevio.Analytics.Chart.Core.Data;

namespace Cymevio.Charting.Win
{
	/// <summary>
	/// Step 1 of Chart Wizard
	/// </summary>
	public class PageChartSelect : PageBase
	{
		/// <summary>
		/// Designer component container; Dispose releases it together with the page when it is not
		/// null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owner-drawn list of WizardTypeInfo objects for the selected chart type; its SelectedItem
		/// is what UpdateChartFromPage turns into a subtype number.
		/// </summary>
		private System.Windows.Forms.ListBox chartSubTypeList;
		/// <summary>
		/// Hidden designer combo. Its change event shares a handler with comboBoxItem1, and that
		/// handler reads comboBoxItem1's index, so changing this combo only triggers a rebuild of
		/// the type list.
		/// </summary>
		private System.Windows.Forms.ComboBox m_Combo2Dor3D;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Chart type list; each item's Tag holds that type's position in m_arrChartTypes, which
        /// UpdateChartFromPage also uses to pick the subtype array and the builder.
        /// </summary>
        private ListViewEx chartTypeList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Toolbar combo with item2d at index 0 and item3d at index 1; its index decides m_Enable3D
        /// and cdata.Enable3D.
        /// </summary>
        private DevComponents.DotNetBar.ComboBoxItem comboBoxItem1;
        private DevComponents.Editors.ComboItem item2d;
        private DevComponents.Editors.ComboItem item3d;
        private DevComponents.DotNetBar.LabelItem labelItem1;

		/// <summary>
		/// One WizardTypeInfo per chart type, in table order; an entry's position becomes the Tag
		/// of its list item.
		/// </summary>
		private ArrayList m_arrChartTypes;
		/// <summary>
		/// One WizardTypeInfo[] per chart-type position. Subtype numbers passed to the builders are
		/// positions within these arrays, not positions in the filtered listbox.
		/// </summary>
		private ArrayList m_arrSubtypeArrays;
		/// <summary>
		/// Index of the chart type to restore when a click on empty list space clears the
		/// selection; -1 means an empty selection is accepted. ChartTypeList_MouseDown writes it
		/// and ChartTypeList_SelectedIndexChanged reads it.
		/// </summary>
		private int m_nReturnSelIndex;
        /// <summary>
        /// Current 2D/3D mode, kept in step with cdata.Enable3D. It filters both lists through
        /// SupportsRenderDevice and sets Enable3D on every chart the builders create.
        /// </summary>
        private bool m_Enable3D;
        /// <summary>
        /// Shared chart description supplied by InitData. The handlers store the chosen type,
        /// subtype and 3D flag in it, and the bar, line and area builders read its Series list for
        /// names, colors and label visibility.
        /// </summary>
        private ChartData cdata;

		/// <summary>
		/// Disposes the designer container before the base control so its components are released
		/// with the page.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_Combo2Dor3D = new System.Windows.Forms.ComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chartTypeList = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chartSubTypeList = new System.Windows.Forms.ListBox();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.comboBoxItem1 = new DevComponents.DotNetBar.ComboBoxItem();
            this.item2d = new DevComponents.Editors.ComboItem();
            this.item3d = new DevComponents.Editors.ComboItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Combo2Dor3D
            // 
            this.m_Combo2Dor3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_Combo2Dor3D.FormattingEnabled = true;
            this.m_Combo2Dor3D.Items.AddRange(new object[] {
            "2D Charts",
            "3D Charts"});
            this.m_Combo2Dor3D.Location = new System.Drawing.Point(6, 6);
            this.m_Combo2Dor3D.Name = "m_Combo2Dor3D";
            this.m_Combo2Dor3D.Size = new System.Drawing.Size(144, 21);
            this.m_Combo2Dor3D.TabIndex = 4;
            this.m_Combo2Dor3D.Visible = false;
            this.m_Combo2Dor3D.SelectedIndexChanged += new System.EventHandler(this.Combo2Dor3D_SelectedIndexChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chartTypeList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chartSubTypeList);
            this.splitContainer1.Size = new System.Drawing.Size(349, 286);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.TabIndex = 4;
            // 
            // chartTypeList
            // 
            // 
            // 
            // 
            this.chartTypeList.Border.Class = "ListViewBorder";
            this.chartTypeList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chartTypeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.chartTypeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTypeList.Location = new System.Drawing.Point(0, 0);
            this.chartTypeList.Name = "chartTypeList";
            this.chartTypeList.Size = new System.Drawing.Size(162, 286);
            this.chartTypeList.TabIndex = 2;
            this.chartTypeList.UseCompatibleStateImageBehavior = false;
            this.chartTypeList.View = System.Windows.Forms.View.Details;
            this.chartTypeList.SelectedIndexChanged += new System.EventHandler(this.ChartTypeList_SelectedIndexChanged);
            this.chartTypeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartTypeList_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Chart Type";
            this.columnHeader1.Width = 159;
            // 
            // chartSubTypeList
            // 
            this.chartSubTypeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSubTypeList.Location = new System.Drawing.Point(0, 0);
            this.chartSubTypeList.Name = "chartSubTypeList";
            this.chartSubTypeList.Size = new System.Drawing.Size(183, 286);
            this.chartSubTypeList.TabIndex = 3;
            this.chartSubTypeList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ChartSubTypeList_DrawItem);
            this.chartSubTypeList.SelectedIndexChanged += new System.EventHandler(this.ChartSubTypeList_SelectedIndexChanged);
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.comboBoxItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(349, 26);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 5;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "Chart Type:";
            // 
            // comboBoxItem1
            // 
            this.comboBoxItem1.ComboWidth = 120;
            this.comboBoxItem1.DropDownHeight = 106;
            this.comboBoxItem1.Items.AddRange(new object[] {
            this.item2d,
            this.item3d});
            this.comboBoxItem1.Name = "comboBoxItem1";
            this.comboBoxItem1.SelectedIndexChanged += new System.EventHandler(this.Combo2Dor3D_SelectedIndexChanged);
            // 
            // item2d
            // 
            this.item2d.Text = "2D Charts";
            // 
            // item3d
            // 
            this.item3d.Text = "3D Charts";
            // 
            // PageChartSelect
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.bar1);
            this.Name = "PageChartSelect";
            this.Size = new System.Drawing.Size(349, 312);
            this.Load += new System.EventHandler(this.NPageChartSelect_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        #region Constructor and initialization
        /// <summary>
        /// Builds the controls and switches the subtype list to owner drawing, so
        /// ChartSubTypeList_DrawItem paints each entry. It then fills the type and subtype tables
        /// before any selection handler can read them. No list is populated here; that waits for
        /// the first 2D/3D combo change.
        /// </summary>
        public PageChartSelect()
			{
			InitializeComponent();
			this.Dock = DockStyle.Fill;

			// by default, we don't support 3D
			m_Enable3D = false;

			// we want to do ownerdrawing
			this.chartSubTypeList.DrawMode = DrawMode.OwnerDrawFixed;

			// Initialize the chart types & subtype arrays
			InitChartTypes();
			// Both tables must exist before the combo handlers run, since PopulateChartTypeList
			// and PopulateChartSubtypeList index them directly.
			InitSubtypeArrays();
			}

        /// <summary>
        /// Attaches the shared ChartData and copies its 3D flag into the page. Setting the toolbar
        /// combo's index then hands control to Combo2Dor3D_SelectedIndexChanged, which starts the
        /// chain that refills both lists and rebuilds the preview.
        /// </summary>
        public void InitData(ChartData cdata, DataTable dtable)
        {
            this.cdata = cdata;
            this.m_Enable3D = cdata.Enable3D;
            // Index 1 selects item3d and index 0 selects item2d; the change handler re-reads this
            // index and rebuilds the type list for that mode.
            comboBoxItem1.SelectedIndex = cdata.Enable3D ? 1 : 0;
        }

        /// <summary>
        /// Maps a stored series-type name to a SeriesType by exact, case-sensitive match. Any other
        /// text, including null or a name with no case here such as "Area", falls through to
        /// SeriesType.Bar.
        /// </summary>
        private SeriesType GetSerieType(string serieType)
        {
            switch (serieType)
            {
                case "Bar":   return SeriesType.Bar;
                case "Pie":   return SeriesType.Pie;
                case "Line":  return SeriesType.Line;

                case "Point":       return SeriesType.Point;
                case "Bubble":      return SeriesType.Bubble;
                case "Stock":       return SeriesType.Stock;
                case "Float Bar":   return SeriesType.FloatBar;
                case "Grid Surface":return SeriesType.GridSurface;
            }

            return SeriesType.Bar;
        }

        /// <summary>
        /// Tops up the document's first chart with series until it has as many as cdata.Series. It
        /// walks cdata.Series from the start, adding one series per entry with that entry's type
        /// and name, and stops once the counts match. Example: with three data series and one
        /// existing chart series, entries 0 and 1 are added and the loop breaks at three. Charts[0]
        /// is the chart the latest builder added, because UpdateChartFromPage clears the collection
        /// first.
        /// </summary>
        internal override void UpdateChartSeries()
        {
            // Nothing is added when the chart already holds at least as many series, and that
            // includes an empty cdata.Series.
            if (cdata.Series.Count <= this.chartDocument.Charts[0].Series.Count)
                return;

            SeriesType seriesType;
            NSeriesBase series;

            // Entries are taken in list order, so any series added here always take the types and
            // names of the leading entries.
            foreach (ChartSerieData sdata in cdata.Series)
            {
                // Each added series gets its own stored type.
                seriesType = GetSerieType(sdata.SerieType);
                series = this.chartDocument.Charts[0].Series.Add(seriesType);

                series.Name = sdata.Name;

                // Checked after each addition, so the chart never ends up with more series than
                // cdata lists.
                if (cdata.Series.Count <= this.chartDocument.Charts[0].Series.Count)
                    break;
            }
        }

		/// <summary>
		/// Rebuilds the preview chart from the current selection. It empties the document, turns
		/// the selected subtype object into its position in the type's subtype array, and calls the
		/// matching Create...Series method, which adds a fresh chart. A type with no case here
		/// leaves the document empty and returns before the preview is refreshed.
		/// </summary>
		internal override void UpdateChartFromPage()
			{
			if (chartDocument == null)
				return;

			// save the selected type info
			chartDocument.Clear();
			// Charts are cleared explicitly as well, so each builder's chart ends up at Charts[0],
			// where UpdateChartSeries looks for it.
			this.chartDocument.Charts.Clear();

			// Null when the subtype list has no selection; GetSubtypeFromInfo then falls back to
			// subtype 0.
			WizardTypeInfo type = (WizardTypeInfo)this.chartSubTypeList.SelectedItem;
			// The Tag is the chart type's position in m_arrChartTypes. It serves both as the
			// subtype array index and, once cast, as the WizardChartType to dispatch on.
			int nChartType = (int)this.GetSelectedItem().Tag;
			// Searching the full array rather than the listbox keeps subtype numbers stable when
			// SupportsRenderDevice hides entries. For example, "Smooth Edge Bar" is position 11 of
			// the bar array whether or not "Manhattan Chart" at position 10 is listed.
			int nSubtype = GetSubtypeFromInfo((Array)this.m_arrSubtypeArrays[nChartType], type);
			
			// Create the correct series and chart area based on the page.
			switch ( (WizardChartType)nChartType ) 
			{
				case WizardChartType.wctBar:
					// Only the bar builder takes a BarSubtypes value; every other builder switches
					// on the raw array position.
					CreateBarSeries((BarSubtypes)nSubtype);
				break;

				case WizardChartType.wctLine:
					CreateLineSeries(nSubtype);
				break;

				case WizardChartType.wctArea:
					CreateAreaSeries(nSubtype);
				break;

				case WizardChartType.wctPie:
					CreatePieSeries(nSubtype);
				break;

				case WizardChartType.wctPoint:
					CreatePointSeries(nSubtype);
				break;

				case WizardChartType.wctBubble:
					CreateBubbleSeries(nSubtype);
				break;

				case WizardChartType.wctStock:
					CreateStockSeries(nSubtype);
				break;

				case WizardChartType.wctFloatBar:
					CreateFloatBarSeries(nSubtype);
				break;

				case WizardChartType.wctGridSurface:
					CreateGridSurfaceSeries(nSubtype);
				break;

				case WizardChartType.wctMeshSurface:
					CreateMeshSurfaceSeries(nSubtype);
				break;

				case WizardChartType.wctTriangulatedSurface:
					CreateTriangulatedSurfaceSeries(nSubtype);
				break;

				case WizardChartType.wctRadar:
					CreateRadarSeries(nSubtype);
				break;

				case WizardChartType.wctPolar:
					CreatePolarSeries(nSubtype);
				break;

				case WizardChartType.wctShape:
					CreateShapeSeries(nSubtype);
				break;
					
				case WizardChartType.wctHighLow:
					CreateHighLowSeries(nSubtype);
				break;

				case WizardChartType.wctSmoothLine:
					CreateSmoothLineSeries(nSubtype);
				break;

				case WizardChartType.wctVenn:
					CreateVennSeries(nSubtype);
				break;

				case WizardChartType.wctStepLine:
					CreateStepLineSeries(nSubtype);
				break;

				case WizardChartType.wctErrorBar:
					CreateErrorBarSeries(nSubtype);
				break;

				case WizardChartType.wctFunnel:
					CreateFunnelSeries(nSubtype);
				break;

				case WizardChartType.wctBoxAndWhiskers:
					CreateBoxAndWhiskersSeries(nSubtype);
				break;

				case WizardChartType.wctSmoothArea:
					CreateSmoothAreaSeries(nSubtype);
				break;

				case WizardChartType.wctKagi:
					CreateKagiSeries(nSubtype);
				break;

				case WizardChartType.wctRenko:
					CreateRenkoSeries(nSubtype);
				break;

				case WizardChartType.wctPointAndFigure:
					CreatePointAndFigureSeries(nSubtype);
				break;

				case WizardChartType.wctThreeLineBreak:
					CreateThreeLineBreakSeries(nSubtype);
				break;

				// An unknown type also skips the preview-mode converter and the preview refresh.
				default:
				return;
			}

			// In preview mode the document gets an attribute converter, set as its
			// ImportExportConverter after the chart is built. It combines a font-size converter
			// built with a 5-point length and a backplane converter built with a 1-by-1-point
			// size.
			if (m_WizardForm.m_bPreviewMode)
			{
				NFontStyleSizeConverter fontStyleConverter = 
					new NFontStyleSizeConverter(new NLength(5f, NGraphicsUnit.Point));
				NBackplaneStyleInflateConverter backplaneConverter = new NBackplaneStyleInflateConverter(
					new NSizeL(new NLength(1f, NGraphicsUnit.Point), new NLength(1f, NGraphicsUnit.Point)));
				NNodeTreeAttributeConverter attributeConverter = new NNodeTreeAttributeConverter();
				attributeConverter.Converters = new INObjectConverter[] { fontStyleConverter, backplaneConverter };
				this.chartDocument.ImportExportConverter = attributeConverter;
			}

			// Update the preview chart
			m_WizardForm.UpdatePreviewChart();
			}

		/// <summary>
		/// Resetting the hidden combo to index 0 raises the shared 2D/3D handler when the index
		/// changes, and that handler rebuilds the lists from comboBoxItem1's current index.
		/// </summary>
		internal override void UpdatePageFromChart()
		{
            this.m_Combo2Dor3D.SelectedIndex = 0;
		}
        #endregion

        #region Chart Core Initialization
        /// <summary>
        /// Fills the chart type table with eight entries whose positions 0 to 7 become the list
        /// item Tags. GetSelectedType maps these same names back to WizardChartType values, and
        /// SelectChartType compares those values with the Tags, so names and positions must stay in
        /// step.
        /// </summary>
        private void InitChartTypes()
			{
			m_arrChartTypes = new ArrayList();

			m_arrChartTypes.Add( new WizardTypeInfo("Bar", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Line", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Area", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Pie", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Point", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Bubble", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Stock", true, true) );
			m_arrChartTypes.Add( new WizardTypeInfo("Float Bar", true, true) );
			}

		/// <summary>
		/// Builds the subtype arrays in chart-type order, so m_arrSubtypeArrays[n] belongs to the
		/// type whose Tag is n. Each WizardTypeInfo takes a display name and two boolean flags. An
		/// entry's position in its array is the subtype number the matching builder switches on.
		/// </summary>
		private void InitSubtypeArrays()
		{
			m_arrSubtypeArrays = new ArrayList();

			WizardTypeInfo[] barTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Bar", true, true),
				new WizardTypeInfo("Bars with Different Colors", true, true),
				new WizardTypeInfo("Cluster Bar", true, true),
				new WizardTypeInfo("Stacked Bar", true, true),
				new WizardTypeInfo("Stacked Percent Bar", true, true),
				new WizardTypeInfo("Horizontal Bar", true, true),
				new WizardTypeInfo("Horizontal Cluster", true, true),
				new WizardTypeInfo("Horizontal Stacked", true, true),
				new WizardTypeInfo("Horizontal Stacked Percent", true, true),
				new WizardTypeInfo("Horizontal Zero Axis", true, true),
				new WizardTypeInfo("Manhattan Chart", true, false),
				new WizardTypeInfo("Smooth Edge Bar", true, true),
				new WizardTypeInfo("Cones", true, true),
				new WizardTypeInfo("Cylinders", true, false)
				};
			// Positions 0 to 9 are the line builder's cases. Positions 1 to 3 and 5 to 7 are the
			// overlapped and stacked modes, 4 to 7 turn on markers, 8 is tubes and 9 is tape.
			WizardTypeInfo[] lineTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Line", true, true),
				new WizardTypeInfo("Overlapped Lines", true, true),
				new WizardTypeInfo("Stacked Lines", true, true),
				new WizardTypeInfo("Stacked Percent Lines", true, true),
				new WizardTypeInfo("Standard Line with Markers", true, true),
				new WizardTypeInfo("Overlapped Lines with Markers", true, true),
				new WizardTypeInfo("Stacked Lines with Markers", true, true),
				new WizardTypeInfo("Stacked Percent with Markers", true, true),
				new WizardTypeInfo("Tubes", true, true),
				new WizardTypeInfo("Tape", true, false)
				};
			// Area positions are 0 standard, 1 stacked, 2 stacked percent and 3 multiseries,
			// matching the area builder's cases.
			WizardTypeInfo[] areaTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Area", true, true),
				new WizardTypeInfo("Stacked Area", true, true),
				new WizardTypeInfo("Stacked Percent Area", true, true),
				new WizardTypeInfo("Multiseries Area", true, false)
				};
			// Pie positions 0 to 3 map to the standard, torus, exploded (with detachments) and
			// smooth-edge torus styles in CreatePieSeries.
			WizardTypeInfo[] pieTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Pie", true, true),
				new WizardTypeInfo("Torus", true, true),
				new WizardTypeInfo("Exploded Pie", true, true),
				new WizardTypeInfo("Smooth Edge Pie", true, false)
				};
			WizardTypeInfo[] pointTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Point", true, true),
				new WizardTypeInfo("Points with Different Colors", true, true),
				new WizardTypeInfo("XY Scatter", true, true)
				};
			WizardTypeInfo[] bubbleTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Bubble", true, true),
				new WizardTypeInfo("Bubbles with Different Colors", true, true),
				new WizardTypeInfo("Bubble Zero Axes", true, true)
				};
			// Positions 3 and 4 are the date-based variants; CreateStockSeries gives only those
			// two a date-time X axis.
			WizardTypeInfo[] stockTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Candle", true, true),
				new WizardTypeInfo("High-Low-Close", true, true),
				new WizardTypeInfo("Open-High-Low-Close", true, true),
				new WizardTypeInfo("DateTime Candle", true, true),
				new WizardTypeInfo("DateTime Stick", true, true)
				};
			WizardTypeInfo[] floatBarTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Vertical FloatBar", true, true),
				new WizardTypeInfo("Horizontal FloatBar", true, true),
				new WizardTypeInfo("Simple Gantt", true, true)
				};
			// Four positions matching CreateGridSurfaceSeries: zoned, smooth palette, contour and
			// wireframe.
			WizardTypeInfo[] gridSurfaceTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Zoned Surface", true, false),
				new WizardTypeInfo("Smooth Palette Zoned Surface", true, false),
				new WizardTypeInfo("Contour Chart", true, false),
				new WizardTypeInfo("Wireframe Surface", true, false)
				};
			// Positions 1 and 4 switch the smooth line to X values, positions 2 and 5 to X and Z
			// values, and positions 3 to 5 show markers.
			WizardTypeInfo[] smoothLineTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Smooth Line", true, true),
				new WizardTypeInfo("XY Smooth Line", true, true),
				new WizardTypeInfo("XYZ Smooth Line", true, false),
				new WizardTypeInfo("Smooth Line with Markers", true, true),
				new WizardTypeInfo("XY Smooth Line with Markers", true, true),
				new WizardTypeInfo("XYZ Smooth Line with Markers", true, false)
				};
			// Step line positions are 0 standard, 1 with markers, 2 tubes and 3 tape.
			WizardTypeInfo[] stepLineTypes = new WizardTypeInfo[]
				{
				new WizardTypeInfo("Standard Step Line", true, true),
				new WizardTypeInfo("Step Line with Markers", true, true),
				new WizardTypeInfo("Tubes", true, false),
				new WizardTypeInfo("Tape", true, false)
				};

			// Add all the chart subtype arrays to our master arraylist
			m_arrSubtypeArrays.Add(barTypes);
			m_arrSubtypeArrays.Add(lineTypes);
			m_arrSubtypeArrays.Add(areaTypes);
			m_arrSubtypeArrays.Add(pieTypes);
			m_arrSubtypeArrays.Add(pointTypes);
			m_arrSubtypeArrays.Add(bubbleTypes);
			m_arrSubtypeArrays.Add(stockTypes);
			m_arrSubtypeArrays.Add(floatBarTypes);
			m_arrSubtypeArrays.Add(gridSurfaceTypes);
			// Each array stands at its WizardChartType position; types with no subtypes listed
			// get an empty one.
			while (m_arrSubtypeArrays.Count <= (int)WizardChartType.wctStepLine)
				m_arrSubtypeArrays.Add(new WizardTypeInfo[0]);
			// Assigned only after padding, because ArrayList's indexer throws for a position at or
			// beyond Count.
			m_arrSubtypeArrays[(int)WizardChartType.wctSmoothLine] = smoothLineTypes;
			m_arrSubtypeArrays[(int)WizardChartType.wctStepLine] = stepLineTypes;
		}
        #endregion

		// Chart Type Selection Handling
		#region Data Source Updates
		private void PopulateChartTypeList()
			{
			// Read before clearing, because the type comes from cdata.ChartType or the current
			// selection, and clearing the items drops the selection.
			WizardChartType type = this.GetSelectedType();
			
			// Clear the type list
			this.chartTypeList.Items.Clear();

			for (int i=0; i<m_arrChartTypes.Count; i++)
				{
				WizardTypeInfo info = (WizardTypeInfo)m_arrChartTypes[i];
						
				// Types the current mode does not support are left out, so list positions can
				// differ from Tags; the Tag, not the position, identifies the type.
				if (info.SupportsRenderDevice(m_Enable3D))
					{
					// Add it to the list
					ListViewItem item = new ListViewItem(info.m_sName, i);
					item.Tag = i;

					if ( info.NeedsSpecialColor() )
						item.ForeColor = info.GetSpecialColor();


					this.chartTypeList.Items.Add(item);
					}
				}

			// Select the current type
		    SelectChartType(type);
			}

		/// <summary>
		/// Fills the subtype listbox with the entries of the type's array that the current mode
		/// supports. It then selects the entry whose name equals cdata.ChartSubType, or the first
		/// entry when none matches. Clearing emptied the selection, so setting SelectedIndex raises
		/// the subtype handler, which rebuilds the chart.
		/// </summary>
		private void PopulateChartSubtypeList(WizardChartType chartType)
		{
		    // Find the array of subtype infos that correspond to this chart type
            Array arr = (Array)m_arrSubtypeArrays[(int)chartType];

			// Clear the subtype list
			this.chartSubTypeList.Items.Clear();

			// Add the elements of the subarray to listbox
			int nCurSelectedIndex = 0;
            foreach (WizardTypeInfo info in arr)
			    {
                if (info.SupportsRenderDevice(m_Enable3D))
			        {
                    // Add returns the listbox position, which is lower than the array position
                    // when earlier entries were skipped; SelectedIndex needs this listbox
                    // position.
                    int nPos = this.chartSubTypeList.Items.Add(info);
                    // If two names matched, the later one would win; within each array shown here
                    // the names are distinct.
                    if (info.m_sName == this.cdata.ChartSubType)
                        nCurSelectedIndex = nPos;
			        }
			    }
            this.chartSubTypeList.SelectedIndex = nCurSelectedIndex;
			}

		/// <summary>
		/// Selects the list item whose Tag equals the requested type, falling back to the first
		/// item when none matches, for example when the stored type is not offered in the current
		/// mode. Selecting it raises ChartTypeList_SelectedIndexChanged, which fills the subtype
		/// list.
		/// </summary>
		private void SelectChartType(WizardChartType type)
		{
            int nSelIndex = 0;
            for (int i = 0; i < this.chartTypeList.Items.Count; i++)
            {
                 if (type == (WizardChartType)this.chartTypeList.Items[i].Tag)
                 {
                     nSelIndex = i;
                     break;
                 }
            }
            this.chartTypeList.Items[nSelIndex].Selected = true;
		}
        #endregion

		#region Returning Information
		/// <summary>
		/// Returns the first selected item, or null when nothing is selected, as in the moment
		/// between a deselection and a new selection.
		/// </summary>
		private ListViewItem GetSelectedItem()
			{
		        foreach (ListViewItem item in this.chartTypeList.Items)
			        {
			        if (item.Selected)
				        return item;
			        }

			return null;
			}

		/// <summary>
		/// Resolves the type to show in three steps. First it tries the name stored in
		/// cdata.ChartType, which is the text of the last chosen list item. Then it tries the
		/// selected item's Tag, and finally it falls back to Bar. For example, "Float Bar" gives
		/// wctFloatBar even after the list has been cleared.
		/// </summary>
		private WizardChartType GetSelectedType()
			{
            switch (this.cdata.ChartType)
            {
                case "Bar": return WizardChartType.wctBar;
                case "Line": return WizardChartType.wctLine;
                case "Area": return WizardChartType.wctArea;
                case "Pie": return WizardChartType.wctPie;
                case "Point": return WizardChartType.wctPoint;
                case "Bubble": return WizardChartType.wctBubble;
                case "Float Bar": return WizardChartType.wctFloatBar;
                case "Stock": return WizardChartType.wctStock;
            }
        

			ListViewItem item = this.GetSelectedItem();

			return item != null ? (WizardChartType)item.Tag : WizardChartType.wctBar;
			}

		/// <summary>
		/// List position of the selected item, or -1 when none is selected; this is a position in
		/// the filtered list, not a Tag.
		/// </summary>
		private int GetSelectedIndex()
			{
			ListViewItem item = GetSelectedItem();

			return item != null ? item.Index : -1;
			}

		/// <summary>
		/// Finds the position of info in the full subtype array by reference, since the listbox
		/// holds the same WizardTypeInfo objects as the array. A null info, or one that is not in
		/// the array, gives 0, the first subtype.
		/// </summary>
		private int GetSubtypeFromInfo(Array arrSubtypes, WizardTypeInfo info)
			{
			for (int i=0; i<arrSubtypes.GetLength(0); i++)
				{
				WizardTypeInfo subtype = (WizardTypeInfo)arrSubtypes.GetValue(i);

				if (object.ReferenceEquals(subtype, info))
					return i;
				}

			return 0;
			}
        #endregion


		/// <summary>
		/// On load the hidden combo is set to index 0. When that changes its index, the shared
		/// 2D/3D handler populates the type list for the mode held by comboBoxItem1.
		/// </summary>
		private void NPageChartSelect_Load(object sender, System.EventArgs e)
			{
                this.m_Combo2Dor3D.SelectedIndex = 0;
			}

		/// <summary>
		/// A click that moves the selection raises this event first with no item selected and then
		/// again with the new item. The empty case either restores the item remembered by
		/// ChartTypeList_MouseDown or is ignored when that value is -1. The non-empty case stores
		/// the item's text as the chart type and refills the subtypes.
		/// </summary>
		private void ChartTypeList_SelectedIndexChanged(object sender, EventArgs e)
			{
			int nIndex = GetSelectedIndex();

			if (nIndex == -1)
				{
				if (m_nReturnSelIndex == -1)
					{
					// do nothing - we allow nothing to be selected on purpose
					}
				else
					{
					// Re-selecting raises this handler again with a valid item, which refills the
					// subtype list for the restored type.
					this.chartTypeList.Items[m_nReturnSelIndex].Selected = true;
					}
				}
			else
				{
				ListViewItem item = chartTypeList.Items[nIndex];

			    // Storing the visible name lets GetSelectedType find this type again after the
			    // list is rebuilt, as long as the name is one of its cases.
			    this.cdata.ChartType = item.Text;
				PopulateChartSubtypeList((WizardChartType)item.Tag);
				}
			}

		/// <summary>
		/// Runs before the selection changes. A click on empty space remembers the current index so
		/// the clearing that follows can be undone. A click on an item stores -1, so the brief
		/// empty selection on the way to the new item is ignored.
		/// </summary>
		private void ChartTypeList_MouseDown(object sender, MouseEventArgs e)
			{
			ListViewItem item = this.chartTypeList.GetItemAt(e.X, e.Y);

			if (item == null)
				m_nReturnSelIndex = this.GetSelectedIndex();
			else
				m_nReturnSelIndex = -1;
			}

		/// <summary>
		/// Records the chosen subtype in the listbox Tag and in cdata, rebuilds the chart, tops up
		/// its series from cdata and tells the wizard form a new chart was chosen. The series step
		/// must follow the rebuild, since it counts the series on the chart the rebuild just
		/// created.
		/// </summary>
		private void ChartSubTypeList_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Store this object in the control's tag so the next page can see it
			WizardTypeInfo info = (WizardTypeInfo)this.chartSubTypeList.SelectedItem;
			// Clearing the list for another type raises this event with nothing selected.
			if (info == null)
				return;
			this.chartSubTypeList.Tag = info;

		    this.cdata.ChartSubType = info.m_sName;

			UpdateChartFromPage();
			UpdateChartSeries();

			this.m_WizardForm.OnNewChartSelected();
			}

		/// <summary>
		/// Shared by both 2D/3D combos. After updating the mode it repopulates the type list, which
		/// reselects a type and so refills the subtypes and rebuilds the preview in that mode.
		/// </summary>
		private void Combo2Dor3D_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			// Index 0 is "2D Charts" and any other index is 3D. This handler runs for both combos,
			// so it reads the bar combo's current index each time.
			if (this.comboBoxItem1.SelectedIndex == 0)
				{
				m_Enable3D = false;
                this.cdata.Enable3D = false;
				}
			else
				{
				m_Enable3D = true;
			    this.cdata.Enable3D = true;
                }

			PopulateChartTypeList();

			}

		/// <summary>
		/// Paints one subtype entry; e.Index is -1 when the box draws with no items, so there is
		/// nothing to paint. Selected entries always use the highlight-text brush, so a special
		/// color shows only on unselected entries.
		/// </summary>
		private void ChartSubTypeList_DrawItem(object sender, DrawItemEventArgs e)
			{
			if (e.Index == -1)
				return;

			// Get the info from the item's index
			WizardTypeInfo info = (WizardTypeInfo)this.chartSubTypeList.Items[e.Index];

			Brush br = Brushes.Black;

			// Handle selection highlighting
			if ( (e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
				br = SystemBrushes.HighlightText;
				}
			else // check if we need to draw it specially (like if unsupported in GVR)
				{
				if (info.NeedsSpecialColor())
					br = info.GetSpecialBrush();
				}
			
			// Draw the background
			e.DrawBackground();

			// Draw the string
			e.Graphics.DrawString(info.ToString(), e.Font, br, e.Bounds, StringFormat.GenericDefault);

			// Draw the focus rectangle if appropriate
			e.DrawFocusRectangle();
			}

		#region Chart Helper functions
        /// <summary>
        /// Each chart helper builds its chart the same way: copy the 3D mode, add the chart to the
        /// document's collection and tie it to the first legend, so the document must already hold
        /// a legend. After UpdateChartFromPage clears the charts, the new chart is Charts[0].
        /// </summary>
        private NVennChart CreateVennChart()
        {
            NVennChart chart = new NVennChart();

            chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

            chart.DisplayOnLegend = this.chartDocument.Legends[0];

            return chart;
        }

        /// <summary>
        /// Polar variant of the chart helper, used by CreatePolarSeries.
        /// </summary>
        private NPolarChart CreatePolarChart()
		{
			NPolarChart chart = new NPolarChart();
			chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

			chart.DisplayOnLegend = this.chartDocument.Legends[0];

			return chart;
		}

		/// <summary>
		/// Radar variant of the chart helper; CreateRadarSeries adds the radar axes afterwards.
		/// </summary>
		private NRadarChart CreateRadarChart()
		{
			NRadarChart chart = new NRadarChart();
			chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

			chart.DisplayOnLegend = this.chartDocument.Legends[0];

			return chart;
		}

		/// <summary>
		/// Pie variant of the chart helper; CreatePieSeries sets its projection afterwards.
		/// </summary>
		private NPieChart CreatePieChart()
		{
			NPieChart chart = new NPieChart();
			chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

			chart.DisplayOnLegend = this.chartDocument.Legends[0];

			return chart;
		}

		/// <summary>
		/// Funnel variant of the chart helper, used by CreateFunnelSeries.
		/// </summary>
		private NFunnelChart CreateFunnelChart()
		{
			NFunnelChart chart = new NFunnelChart();
			chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

			chart.DisplayOnLegend = this.chartDocument.Legends[0];

			return chart;
		}

		/// <summary>
		/// Cartesian variant used by most builders, following the same three steps as the other
		/// chart helpers.
		/// </summary>
		private NCartesianChart CreateCartesianChart()
		{
			NCartesianChart chart = new NCartesianChart();
			chart.Enable3D = this.m_Enable3D;
            this.chartDocument.Charts.Add(chart);

			chart.DisplayOnLegend = this.chartDocument.Legends[0];

			return chart;
		}
        #endregion

        #region Chart Core Functions
        /// <summary>
        /// Builds one bar series per entry in cdata.Series on a new Cartesian chart. Each series
        /// first gets the subtype's settings. The loop then writes name, label format and
        /// visibility, fill color and data, so these per-entry values replace anything the subtype
        /// set. The depth axis is hidden after the loop, which also hides the depth axis the
        /// Manhattan case turns on.
        /// </summary>
        public void CreateBarSeries(BarSubtypes subtype)
			{
			NCartesianChart chart = CreateCartesianChart();
            NBarSeries bar = null;

            foreach (ChartSerieData info in this.cdata.Series)
            {
                bar = (NBarSeries)chart.Series.Add(SeriesType.Bar);

                this.CreateBarSeries(subtype, bar, chart);

                bar.Name = info.Name;
                bar.DataLabelStyle.Format = "<value>";
                bar.DataLabelStyle.Visible = info.DataLabelVisible;
                // GetColor turns the stored color name into a known color, with blue when the name
                // does not match.
                bar.FillStyle = new NColorFillStyle(GetColor(info.SerieColor));
                WizardDataSource.PositiveIntData(bar.Values, 5, 1);
            }
            chart.Axis(StandardAxis.Depth).Visible = false;
			}

        /// <summary>
        /// Looks up a KnownArgbColorValue by comparing each enum member's name with colorName using
        /// exact, case-sensitive equality. "Crimson" returns Crimson, while "crimson", an unknown
        /// name or null return Blue.
        /// </summary>
        private Nevron.GraphicsCore.KnownArgbColorValue GetColor(string colorName)
        {
            Array arrSerieColors = System.Enum.GetValues(typeof(KnownArgbColorValue));
            foreach (KnownArgbColorValue k in arrSerieColors)
            {
                if (k.ToString().Equals(colorName))
                {
                    return k;
                }
            }

            return KnownArgbColorValue.Blue;
        }
        /// <summary>
        /// Picks a member of enum T by name. A new Random chooses an index in [0, number of names),
        /// and Enum.Parse turns that name back into a value, ignoring case. Enum.GetNames throws
        /// ArgumentException when T is not an enum type.
        /// </summary>
        public T RandomEnum<T>()
        {
            string[] enumValues = System.Enum.GetNames(typeof(T));
            Random random = new Random();
            string randomEnumValue = enumValues[random.Next(0, enumValues.Length)];
            return (T)System.Enum.Parse(typeof(T), randomEnumValue, true);
        }
			
		/// <summary>
		/// Applies a bar subtype to the series s2 on chart. The first switch gives the cluster and
		/// stacked subtypes a label format, name, pale green fill and a second data set. The second
		/// switch sets the multi-bar mode, bar shape or horizontal layout.
		/// </summary>
		private void CreateBarSeries(BarSubtypes subtype, NBarSeries s2, NCartesianChart chart) 
			{
            NBarSeries s1;

			// Formatting of the second bar for the subtypes that have it
            switch (subtype)
            {
                case BarSubtypes.bsClusterBar:
                case BarSubtypes.bsStackedBar:
                case BarSubtypes.bsStackedPercentBar:
                case BarSubtypes.bsHorizontalCluster:
                case BarSubtypes.bsHorizontalStacked:
                case BarSubtypes.bsHorizontalStackedPercent:
                    s2.DataLabelStyle.Format = "<value>";
                    s2.Name = "Bar 2";
                    s2.FillStyle = new NColorFillStyle(KnownArgbColorValue.PaleGreen);
                    WizardDataSource.PositiveIntData(s2.Values, 5, 2);
                    break;
            }

            switch (subtype)
            {
                case BarSubtypes.bsMultiColorBar:
                    // Add some colors to the series
                    this.AddFiveColors(s2);
                    break;
					
                case BarSubtypes.bsClusterBar:
                    s2.MultiBarMode = MultiBarMode.Cluster;
                    break;

                case BarSubtypes.bsStackedBar:
                    s2.MultiBarMode = MultiBarMode.Stacked;

                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    break;
					
                case BarSubtypes.bsStackedPercentBar:
                    s2.MultiBarMode = MultiBarMode.StackedPercent;

                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    break;
					
                case BarSubtypes.bsHorizontalBar:
                    this.SetupHorizontalChart(chart);
                    break;
					
                case BarSubtypes.bsHorizontalCluster:
                    s2.MultiBarMode = MultiBarMode.Cluster;
                    this.SetupHorizontalChart(chart);
                    break;
					
                case BarSubtypes.bsHorizontalStacked:
                    s2.MultiBarMode = MultiBarMode.Stacked;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;

                    this.SetupHorizontalChart(chart);
                    break;
					
                case BarSubtypes.bsHorizontalStackedPercent:
                    s2.MultiBarMode = MultiBarMode.StackedPercent;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;
                    s2.DataLabelStyle.VertAlign = VertAlign.Top;

                    this.SetupHorizontalChart(chart);
                    break;

                // Zero axis combines the horizontal layout and stacked mode with data from
                // NegativeIntData.
                case BarSubtypes.bsHorizontalZeroAxis:
                    this.SetupHorizontalChart(chart);

                    s2.MultiBarMode = MultiBarMode.Stacked;

                    s2.DataLabelStyle.Format = "<value>";
                    s2.Name = "Bar 2";
                    s2.FillStyle = new NColorFillStyle(KnownArgbColorValue.PaleGreen);
                    WizardDataSource.NegativeIntData(s2.Values, 5, 2);
                    break;

                case BarSubtypes.bsManhattan:
                    s2.DataLabelStyle.Visible = false;

                    s2.MultiBarMode = MultiBarMode.Series;

                    s2.DataLabelStyle.Visible = false;
                    s2.Name = "Bar 2";
                    s2.FillStyle = new NColorFillStyle(KnownArgbColorValue.PaleGreen);
                    WizardDataSource.PositiveIntData(s2.Values, 5, 2);

                    // The Manhattan case adds one more series on every call, so two entries in
                    // cdata.Series give a chart of four bar series: two from the caller and two
                    // added here.
                    s1 = (NBarSeries)chart.Series.Add(SeriesType.Bar);
                    s1.MultiBarMode = MultiBarMode.Series;
                    s1.DataLabelStyle.Visible = false;
                    s1.Name = "Bar 3";
                    s1.FillStyle = new NColorFillStyle(KnownArgbColorValue.Crimson);
                    WizardDataSource.PositiveIntData(s1.Values, 5, 0);

                    // Equal width, height and depth give the Manhattan plot an even box for the
                    // isometric projection set next.
                    chart.Width = 50;
                    chart.Height = 50;
                    chart.Depth = 50;
                    chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
                    chart.Axis(StandardAxis.Depth).Visible = true;
                    break;
						
                case BarSubtypes.bsSmoothEdgeBar:
                    s2.BarShape = BarShape.SmoothEdgeBar;
                    break;
				
                case BarSubtypes.bsCone:
                    s2.BarShape = BarShape.Cone;
                    break;
					
                case BarSubtypes.bsCylinder:
                    s2.BarShape = BarShape.Cylinder;
                    break;
            }
			}

		private void CreateLineSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

            NLineSeries line;
            foreach(ChartSerieData sdata in this.cdata.Series)
                {
                line = (NLineSeries)chart.Series.Add(SeriesType.Line);
                this.CreateLineSeries(nSubtypeIndex, line, chart);
                line.DataLabelStyle.Format = "<value>";
                line.DataLabelStyle.Visible = sdata.DataLabelVisible;
                line.Name = sdata.Name;

                KnownArgbColorValue c = GetColor(sdata.SerieColor);
                line.FillStyle = new NColorFillStyle(c);
                line.BorderStyle.m_Color = new NArgbColor(c);
                line.MarkerStyle.BorderStyle.m_Color = new NArgbColor(c);
                WizardDataSource.PositiveIntData(line.Values, 5, 2);
                }
            chart.Axis(StandardAxis.Depth).Visible = false;
			}

		/// <summary>
		/// Applies a line subtype by its position in the line array. The first switch prepares the
		/// overlapped and stacked variants; the second sets the multi-line mode, markers, a dashed
		/// Y grid for the standard cases, or the tube and tape shapes. Example: position 6 takes
		/// the first switch's settings, then visible markers and stacked mode.
		/// </summary>
		private void CreateLineSeries(int nSubtypeIndex, NLineSeries s1, NCartesianChart chart)
		{
            switch (nSubtypeIndex)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    s1.DataLabelStyle.Format = "<value>";
                    s1.Name = "Line 2";
                    s1.MarkerStyle.PointShape = PointShape.Cylinder;
                    WizardDataSource.PositiveIntData(s1.Values, 5, 1);
                    break;
            }
            switch (nSubtypeIndex)
            {
                case 0:
                    // The cast requires the primary Y axis's configurator to be an
                    // NStandardScaleConfigurator or a subclass; anything else throws
                    // InvalidCastException.
                    NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY)
                        .ScaleConfigurator;
                    conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
                    break;
					
                case 1: // wlsOverlappedLines
                    s1.MultiLineMode = MultiLineMode.Overlapped;
                    break;
                case 2: // wlsStackedLines
                    s1.MultiLineMode = MultiLineMode.Stacked;
                    break;
                case 3: // wlsStackedPercentLines
                    s1.MultiLineMode = MultiLineMode.StackedPercent;
                    break;
					
                case 4: // wlsStandardLineWithMarkers
                    s1.MarkerStyle.Visible = true;

                    // Reuses the variable declared in case 0; it is assigned here before use,
                    // because case 0's assignment does not run on this path.
                    conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY)
                        .ScaleConfigurator;
                    conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
                    break;
					
                case 5: // wlsOverlappedLinesWithMarkers
                    s1.MarkerStyle.Visible = true;
                    s1.MarkerStyle.Visible = true;
                    s1.MultiLineMode = MultiLineMode.Overlapped;
                    break;
                case 6: // wlsStackedLinesWithMarkers
                    s1.MarkerStyle.Visible = true;
                    s1.MarkerStyle.Visible = true;
                    s1.MultiLineMode = MultiLineMode.Stacked;
                    break;					
                case 7: // wlsStackedPercentLinesWithMarkers
                    s1.MarkerStyle.Visible = true;
                    s1.MarkerStyle.Visible = true;
                    s1.MultiLineMode = MultiLineMode.StackedPercent;
                    break;
					
                // Tubes draw each segment as a tube 10 percent deep, with borderless sphere
                // markers sized at 4 percent of the parent.
                case 8: // wlsTubes
                    s1.LineSegmentShape = LineSegmentShape.Tube;
                    s1.BorderStyle.m_Width.Value = 0;
                    s1.DepthPercent = 10;
                    s1.BorderStyle.m_Width.Value = 0;
                    s1.MarkerStyle.Visible = true;
                    s1.MarkerStyle.PointShape =  PointShape.Sphere;
                    s1.MarkerStyle.BorderStyle.m_Width.Value = 0;
                    s1.MarkerStyle.AutoDepth = true;
                    s1.MarkerStyle.Width = new NLength(4,NRelativeUnit.ParentPercentage);
                    s1.MarkerStyle.Height = new NLength(4,NRelativeUnit.ParentPercentage);
                    break;
					
                case 9: // wlsTape
                    s1.LineSegmentShape = LineSegmentShape.Tape;
                    s1.MarkerStyle.Visible = true;
                    break;
            }
			}

		/// <summary>
		/// Area version of the per-entry pattern. Unlike the bar and line builders it indexes
		/// cdata.Series with a counter, and it leaves the depth axis to the subtype switch.
		/// </summary>
		private void CreateAreaSeries(int nSubtypeIndex)
			{
            NCartesianChart chart = CreateCartesianChart();

            NAreaSeries area;
            ChartSerieData sdata;
            for (int i = 0; i < this.cdata.Series.Count; i++)
            {
                sdata = this.cdata.Series[i];
                area = (NAreaSeries)chart.Series.Add(SeriesType.Area);
                this.CreateAreaSeries(nSubtypeIndex, area, chart);
                area.DataLabelStyle.Format = "<value>";
                area.DataLabelStyle.Visible = sdata.DataLabelVisible;
                area.Name = sdata.Name;

                area.FillStyle = new NColorFillStyle(GetColor(sdata.SerieColor));
                WizardDataSource.PositiveIntData(area.Values, 5, 2);
            }
            }
        /// <summary>
        /// Applies an area subtype. Positions 1 to 3 first get a label format, name and data.
        /// Positions 0 to 2 then hide the depth axis and set standard, stacked or stacked-percent
        /// mode, while 3 uses series mode with a chart depth of 30. Label visibility set here is
        /// replaced afterwards by the entry's DataLabelVisible.
        /// </summary>
        private void CreateAreaSeries(int nSubtypeIndex, NAreaSeries s1, NCartesianChart chart)
        {
            switch (nSubtypeIndex)
            {
                case 1:
                case 2:
                case 3:
                    s1.DataLabelStyle.Format = "<value>";
                    s1.Name = "Area 2";
                    WizardDataSource.PositiveIntData(s1.Values, 5, 0);
                    break;
            }
            switch (nSubtypeIndex)
            {
                case 0: // wasStandardArea
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    break;
					
                case 1: // wasStackedArea
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    s1.MultiAreaMode = MultiAreaMode.Stacked;
                    s1.DataLabelStyle.VertAlign = VertAlign.Top;
                    s1.DataLabelStyle.VertAlign = VertAlign.Top;
                    break;
					
                case 2: // wasStackedPercentArea
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    s1.MultiAreaMode = MultiAreaMode.StackedPercent;
                    s1.DataLabelStyle.VertAlign = VertAlign.Top;
                    s1.DataLabelStyle.VertAlign = VertAlign.Top;
                    break;
					
                case 3: // wasMultiseriesArea
                    s1.DataLabelStyle.Visible = false;
                    s1.DataLabelStyle.Visible = false;
                    s1.MultiAreaMode = MultiAreaMode.Series;
                    chart.Depth = 30;
                    break;
            }
			}

		/// <summary>
		/// Builds a single pie from five fixed slices, without reading cdata.Series. The slices get
		/// five colors from AddFiveColors and labels showing X value and percentage. The exploded
		/// pie detaches slices by the listed amounts, one per slice in order, and leaves the first
		/// slice in place at 0.
		/// </summary>
		private void CreatePieSeries(int nSubtypeIndex)
			{
			NPieChart chart = CreatePieChart();
			chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric30);

			NPieSeries pie = (NPieSeries) chart.Series.Add(SeriesType.Pie);
			pie.Name = "Pie Chart";
			pie.LabelMode = PieLabelMode.XValuePercentage;

            this.AddFiveColors(pie);

			pie.AddDataPoint(new NDataPoint(35, "Pie 1"));
			pie.AddDataPoint(new NDataPoint(17, "Pie 2"));
			pie.AddDataPoint(new NDataPoint(42, "Pie 3"));
			pie.AddDataPoint(new NDataPoint(28, "Pie 4"));
			pie.AddDataPoint(new NDataPoint(9, "Pie 5"));

			switch (nSubtypeIndex)
				{
				case 0: // wpsStandardPie
                    pie.BorderStyle.m_Width.Value = 0;
					pie.PieStyle = PieStyle.Standard;
					break;

				case 1: // wpsTorus
                    pie.BorderStyle.m_Width.Value = 0;
					pie.PieStyle = PieStyle.Torus;
					break;

				case 2: // wpsExplodedPie
                    pie.BorderStyle.m_Width.Value = 0;

					pie.PieStyle = PieStyle.Standard;
					pie.Detachments.Add(0);
					pie.Detachments.Add(5);
					pie.Detachments.Add(3.25);
					pie.Detachments.Add(5.5);
					pie.Detachments.Add(4.5);
					break;

				case 3: // wpsSmoothedPie
                    pie.BorderStyle.m_Width.Value = 0;
					pie.PieStyle = PieStyle.SmoothEdgeTorus;
					break;
				}
			}

		/// <summary>
		/// Builds one orange point series of sample data. Positions 0 and 1 keep categories and
		/// hide the depth axis, with 1 adding five colors. Position 2 switches to numeric X values
		/// with the XY scatter axes, and 3 also takes Z values with the XYZ setup.
		/// </summary>
		private void CreatePointSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			NPointSeries point = (NPointSeries) chart.Series.Add(SeriesType.Point);
			point.DataLabelStyle.Format = "<value>";
			point.Name = "Point";
			point.FillStyle = new NColorFillStyle(KnownArgbColorValue.Orange);
			WizardDataSource.PositiveIntData(point.Values, 5, 2);

			switch (nSubtypeIndex)
				{
				case 0: // wpsStandardPoint
					chart.Axis(StandardAxis.Depth).Visible = false;
					break;

				case 1: // wpsPointDifferentColors
					chart.Axis(StandardAxis.Depth).Visible = false;
					this.AddFiveColors(point);

					break;

				case 2: // wpsXYScatter
					point.UseXValues = true;
					point.InflateMargins = true;
					WizardDataSource.PositiveIntData(point.XValues, 5, 0);
					{
						NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY)
							.ScaleConfigurator;
						conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
					}

                    SetupXYScatter(chart);
					break;

				case 3: // wpsXYZScatter
					point.UseXValues = true;
					point.UseZValues = true;
					point.InflateMargins = true;
					WizardDataSource.PositiveIntData(point.XValues, 5, 0);
					WizardDataSource.PositiveIntData(point.ZValues, 5, 1);

                    SetupXYZScatter(chart);
					break;
				}
			}

		/// <summary>
		/// Builds one crimson bubble series with sphere bubbles in a flat XY projection. Position 2
		/// adds X values and a linear X scale and moves the axes to cross at zero. Every position
		/// ends with dashed major grids on both the X and Y axes.
		/// </summary>
		private void CreateBubbleSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NBubbleSeries bubble = (NBubbleSeries) chart.Series.Add(SeriesType.Bubble);
			bubble.DataLabelStyle.Format = "<value>";
			bubble.Name = "Bubble";
			bubble.FillStyle = new NColorFillStyle(KnownArgbColorValue.Crimson);
			WizardDataSource.PositiveIntData(bubble.Sizes, 5, 2);
			bubble.InflateMargins = true;

			SetupOrtho3DChart(chart);

			switch (nSubtypeIndex)
				{
				case 0: // wbsStandardBubble
					bubble.BubbleShape = PointShape.Sphere;
					WizardDataSource.PositiveIntData(bubble.Values, 5, 0);
					break;

				case 1: // wbsBubbleDifferentColors
					bubble.BubbleShape = PointShape.Sphere;
					WizardDataSource.PositiveIntData(bubble.Values, 5, 0);
					this.AddFiveColors(bubble);
					break;

				case 2: // wbsBubbleZeroAxes
					bubble.UseXValues = true;
					bubble.BubbleShape = PointShape.Sphere;
					WizardDataSource.PosNegIntData(bubble.Values, 5, 0);
					WizardDataSource.PosNegIntData(bubble.XValues, 5, 1);
					{
						NAxis axisX = chart.Axis(StandardAxis.PrimaryX);
						NAxis axisY = chart.Axis(StandardAxis.PrimaryY);

						NLinearScaleConfigurator sc = new NLinearScaleConfigurator();
						axisX.ScaleConfigurator = sc;

						// Each axis is anchored at value 0 of the other, so the X axis sits at Y =
						// 0 and the Y axis at X = 0 instead of at the plot edges.
						axisX.Anchor = new NCrossAxisAnchor(AxisOrientation.Y, new NValueAxisCrossing(axisY, 0, true));
						axisY.Anchor = new NCrossAxisAnchor(AxisOrientation.X, new NValueAxisCrossing(axisX, 0, true));
					}

					this.AddFiveColors(bubble);
					break;
				}

			// Turn on the grids and change the settings to match old CymevioNETOlap
				{
				NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY)
					.ScaleConfigurator;
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;

				conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryX)
					.ScaleConfigurator;
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
				// The X grid shows on the back wall and is turned off on the floor wall.
				conf.MajorGridStyle.SetShowAtWall( ChartWallType.BackWall, true);
				conf.MajorGridStyle.SetShowAtWall( ChartWallType.FloorWall, false);
				}			
			}

		/// <summary>
		/// Builds one stock series of ten open, high, low and close values viewed from above, with
		/// a dashed Y grid kept off the floor. Positions 3 and 4 add ten OLE Automation date X
		/// values and a date-time X scale. The second switch then picks full or stroked candle
		/// bodies, and the stroked variants color up strokes forest green.
		/// </summary>
		private void CreateStockSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			NStockSeries stock = (NStockSeries) chart.Series.Add(SeriesType.Stock);
			stock.DataLabelStyle.Visible = false;
			stock.Name = "Stock";

			WizardDataSource.PositiveFloatData(stock.OpenValues, 10, 0);
			WizardDataSource.PositiveFloatData(stock.HighValues, 10, 1);
			WizardDataSource.PositiveFloatData(stock.LowValues, 10, 2);
			WizardDataSource.PositiveFloatData(stock.CloseValues, 10, 3);

			chart.Projection.SetPredefinedProjection(PredefinedProjection.XAbove0);
			chart.Axis(StandardAxis.Depth).Visible = false;

			switch (nSubtypeIndex)
				{
				case 3: // wssDateTimeCandle
				case 4: // wssDateTimeStick
					{
					stock.UseXValues = true;
					stock.InflateMargins = true;

					stock.XValues.Add(new DateTime(2003, 3, 24).ToOADate());
					stock.XValues.Add(new DateTime(2003, 3, 25).ToOADate());
					stock.XValues.Add(new DateTime(2003, 3, 26).ToOADate());
					stock.XValues.Add(new DateTime(2003, 3, 27).ToOADate());
					stock.XValues.Add(new DateTime(2003, 3, 28).ToOADate());
					stock.XValues.Add(new DateTime(2003, 3, 31).ToOADate());
					stock.XValues.Add(new DateTime(2003, 4, 1).ToOADate());
					stock.XValues.Add(new DateTime(2003, 4, 2).ToOADate());
					stock.XValues.Add(new DateTime(2003, 4, 3).ToOADate());
					stock.XValues.Add(new DateTime(2003, 4, 4).ToOADate());
				
					NDateTimeScaleConfigurator conf = new NDateTimeScaleConfigurator();
					chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;
					conf.MajorGridStyle.SetShowAtWall( ChartWallType.BackWall, true);
					conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;

					chart.Axis(StandardAxis.PrimaryX).SetPredefinedTextLayout(PredefinedTextLayout.UpToDown);

                    // The origin is read back from the first X value, converting the OLE
                    // Automation number into a DateTime.
                    conf.Origin = DateTime.FromOADate((double)stock.XValues[0]);

					break;
					}
				}

			{
            NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY)
					.ScaleConfigurator;
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
				conf.MajorGridStyle.SetShowAtWall( ChartWallType.FloorWall, false);
			}

			switch(nSubtypeIndex)
				{
				case 0: // wssCandle
					stock.CandleStyle = CandleStyle.StickWithFullBody;
					break;

				case 1: // wssHighLowClose
					stock.ShowOpen = false;
					stock.CandleStyle = CandleStyle.StickWithStrokedBody;
					stock.UpStrokeStyle.m_Color = new NArgbColor(KnownArgbColorValue.ForestGreen);
					break;

				case 2: // wssOpenHighLowClose
					stock.CandleStyle = CandleStyle.StickWithStrokedBody;
					stock.UpStrokeStyle.m_Color = new NArgbColor(KnownArgbColorValue.ForestGreen);
					break;

				case 3: // wssDateTimeCandle
					stock.CandleStyle = CandleStyle.StickWithFullBody;
					break;

				case 4: // wssDateTimeStick
					stock.CandleStyle = CandleStyle.StickWithStrokedBody;
					stock.UpStrokeStyle.m_Color = new NArgbColor(KnownArgbColorValue.ForestGreen);
					break;
				}
			}

		/// <summary>
		/// Builds one float bar series labeled with its label text and showing begin and end values
		/// in the legend. Positions 0 and 1 use sample begin and end values and five colors, with 1
		/// in a horizontal layout. Position 2 is a horizontal Gantt-style chart with five date
		/// ranges and a date-time scale on the primary Y axis.
		/// </summary>
		private void CreateFloatBarSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			NFloatBarSeries floatBarSeries = (NFloatBarSeries) chart.Series.Add(SeriesType.FloatBar);
			floatBarSeries.Legend.Format = "<begin> <end>";
			floatBarSeries.DataLabelStyle.Format = "<label>";
			floatBarSeries.Name = "FloatBar";
			chart.Axis(StandardAxis.Depth).Visible = false;

			switch (nSubtypeIndex)
				{
				case 0: // wfsVerticalFloatBar
					WizardDataSource.PositiveFloatData(floatBarSeries.EndValues, 5, 1);
					WizardDataSource.PositiveFloatData(floatBarSeries.BeginValues, 5, 2);
					this.AddFiveColors(floatBarSeries);
					break;

				case 1: // wfsHorizontalFloatBar
					SetupHorizontalChart(chart);
					WizardDataSource.PositiveFloatData(floatBarSeries.EndValues, 5, 1);
					WizardDataSource.PositiveFloatData(floatBarSeries.BeginValues, 5, 2);
					this.AddFiveColors(floatBarSeries);
					break;

				case 2: // gant chart
					SetupHorizontalChart(chart);

					floatBarSeries.InflateMargins = true;
					floatBarSeries.FillStyle = new NColorFillStyle(KnownArgbColorValue.Orange);

                    floatBarSeries.BeginValues.ValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);
                    floatBarSeries.EndValues.ValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);

					// One data point object is filled and passed to AddDataPoint five times, once
					// per date range.
					NDataPoint p1 = new NDataPoint();
					
					p1[DataPointValue.BeginXValue] = new DateTime(2003, 3, 25).ToOADate();
					p1[DataPointValue.EndXValue] = new DateTime(2003, 3, 27).ToOADate();
					floatBarSeries.AddDataPoint(p1);

					p1[DataPointValue.BeginXValue] = new DateTime(2003, 3, 28).ToOADate();
					p1[DataPointValue.EndXValue] = new DateTime(2003, 3, 31).ToOADate();
					floatBarSeries.AddDataPoint(p1);

					p1[DataPointValue.BeginXValue] = new DateTime(2003, 4, 1).ToOADate();
					p1[DataPointValue.EndXValue] = new DateTime(2003, 4, 4).ToOADate();
					floatBarSeries.AddDataPoint(p1);

					p1[DataPointValue.BeginXValue] = new DateTime(2003, 4, 3).ToOADate();
					p1[DataPointValue.EndXValue] = new DateTime(2003, 4, 7).ToOADate();
					floatBarSeries.AddDataPoint(p1);

					p1[DataPointValue.BeginXValue] = new DateTime(2003, 4, 7).ToOADate();
					p1[DataPointValue.EndXValue] = new DateTime(2003, 4, 9).ToOADate();
					floatBarSeries.AddDataPoint(p1);


					NDateTimeScaleConfigurator conf = new NDateTimeScaleConfigurator();
					chart.Axis(StandardAxis.PrimaryY).ScaleConfigurator = conf;

					{
					NStandardScaleConfigurator c2 =
						(NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator;
					c2.MajorGridStyle.SetShowAtWall( ChartWallType.BackWall, true);
					}

					break;
				}
			}

		/// <summary>
		/// Builds a 20 by 20 grid surface in a chart 55 wide, 55 deep and 36 high, with the depth
		/// grid shown on the floor. Positions 0, 1 and 3 use an isometric view: 1 with a smooth
		/// palette and zone values in the legend, 3 as an unfilled mesh frame. Position 2 draws the
		/// surface flat on the XZ plane with ambient light and no left wall, back wall or Y axis.
		/// </summary>
		private void CreateGridSurfaceSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			chart.Width = 55;
			chart.Depth = 55;
			chart.Height = 36;

			{
			NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.Depth).ScaleConfigurator;
			conf.MajorGridStyle.SetShowAtWall( ChartWallType.FloorWall, true);
			}
			
			NGridSurfaceSeries surface = (NGridSurfaceSeries) chart.Series.Add(SeriesType.GridSurface);
			surface.Data.SetGridSize(20, 20);
			WizardDataSource.FillGridSurface(surface);

			switch (nSubtypeIndex)
				{
				case 0: // wssZonedSurface
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 1: // wssSmoothPaletteSurface
					surface.SmoothPalette = true;
					surface.FrameMode = SurfaceFrameMode.None;
					surface.Legend.Format = "<zone_value>";
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 2: // wssContourChart
					surface.DrawFlat = true;
					surface.PositionMode = SurfacePositionMode.CenterToPaletteColor;
					chart.Wall(ChartWallType.LeftWall).Visible = false;
					chart.Wall(ChartWallType.BackWall).Visible = false;
					chart.Axis(StandardAxis.PrimaryY).Visible = false;
					chart.LightModel.SetPredefinedLightModel(PredefinedLightModel.Ambient);
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XZ);
					break;

				case 3: // wssWireFrameSurface
					surface.FillMode = SurfaceFillMode.None;
					surface.FrameMode = SurfaceFrameMode.MeshFrame;
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;
				}
			}

		/// <summary>
		/// Mesh version of the surface builder. It uses linear X and depth scales whose view range
		/// is not widened at either end, with dashed grids on the walls each axis faces. Positions
		/// 0, 1 and 3 fill the surface with SpiralMesh. Position 2 instead fills a 20 by 20 grid
		/// and uses the same flat, ambient XZ setup as the grid surface contour.
		/// </summary>
		private void CreateMeshSurfaceSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			chart.Width = 55;
			chart.Depth = 55;
			chart.Height = 36;

			// Configure the X-Axis
				{
				NLinearScaleConfigurator conf = new NLinearScaleConfigurator();
				conf.ViewRangeInflateMode = ScaleViewRangeInflateMode.Normal;
				conf.InflateViewRangeBegin = false;
				conf.InflateViewRangeEnd = false;

				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
				conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.BackWall};

				chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;
				}

			// Configure the depth axis
				{
				NLinearScaleConfigurator conf = new NLinearScaleConfigurator();
				conf.ViewRangeInflateMode = ScaleViewRangeInflateMode.Normal;
				conf.InflateViewRangeBegin = false;
				conf.InflateViewRangeEnd = false;

				conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.LeftWall};
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;

				chart.Axis(StandardAxis.Depth).ScaleConfigurator = conf;
				}

			NMeshSurfaceSeries surface = (NMeshSurfaceSeries) chart.Series.Add(SeriesType.MeshSurface);

			switch(nSubtypeIndex)
				{
				case 0: // wssZonedSurface
					WizardDataSource.SpiralMesh(surface);
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 1: // wssSmoothPaletteSurface
					WizardDataSource.SpiralMesh(surface);
					surface.SmoothPalette = true;
					surface.Legend.Format = "<zone_value>";
					surface.FrameMode = SurfaceFrameMode.None;
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 2: // wssContourChart
					surface.Data.SetGridSize(20, 20);
					WizardDataSource.FillMeshSurface(surface);
					surface.DrawFlat = true;
					surface.PositionMode = SurfacePositionMode.CenterToPaletteColor;
					chart.Wall(ChartWallType.LeftWall).Visible = false;
					chart.Wall(ChartWallType.BackWall).Visible = false;
					chart.Axis(StandardAxis.PrimaryY).Visible = false;
					chart.LightModel.SetPredefinedLightModel(PredefinedLightModel.Ambient);
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XZ);
					break;

				case 3: // wssWireFrameSurface
					WizardDataSource.SpiralMesh(surface);
					surface.FillMode = SurfaceFillMode.None;
					surface.FrameMode = SurfaceFrameMode.MeshFrame;
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;
				}
			}

		/// <summary>
		/// Triangulated version of the surface builder, with the mesh builder's axis setup and
		/// interpolated shading. Its contour case also stops syncing the palette with the axis
		/// scale and uses eight palette steps.
		/// </summary>
		private void CreateTriangulatedSurfaceSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();
			chart.Width = 55;
			chart.Depth = 55;
			chart.Height = 36;

			// Configure the X-Axis
				{
				NLinearScaleConfigurator conf = new NLinearScaleConfigurator();
				conf.ViewRangeInflateMode = ScaleViewRangeInflateMode.Normal;
				conf.InflateViewRangeBegin = false;
				conf.InflateViewRangeEnd = false;

				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
				conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.BackWall};

				chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;
				}

			// Configure the depth axis
				{
				NLinearScaleConfigurator conf = new NLinearScaleConfigurator();
				conf.ViewRangeInflateMode = ScaleViewRangeInflateMode.Normal;
				conf.InflateViewRangeBegin = false;
				conf.InflateViewRangeEnd = false;

				conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.LeftWall};
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;

				chart.Axis(StandardAxis.Depth).ScaleConfigurator = conf;
				}

			
			NTriangulatedSurfaceSeries surface = (NTriangulatedSurfaceSeries) chart.Series.Add(SeriesType.TriangulatedSurface);
			surface.ShadingMode = ShadingMode.Interpolated;
			WizardDataSource.FillTriangulatedSurface(surface);

			switch (nSubtypeIndex)
				{
				case 0: // wssZonedSurface
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 1: // wssSmoothPaletteSurface
					surface.SmoothPalette = true;
					surface.Legend.Format = "<zone_value>";
					surface.FrameMode = SurfaceFrameMode.None;
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;

				case 2: // wssContourChart
					surface.DrawFlat = true;
					surface.PositionMode = SurfacePositionMode.CenterToPaletteColor;
					surface.SyncPaletteWithAxisScale = false;
					surface.PaletteSteps = 8;
					chart.Wall(ChartWallType.LeftWall).Visible = false;
					chart.Wall(ChartWallType.BackWall).Visible = false;
					chart.Axis(StandardAxis.PrimaryY).Visible = false;
					chart.LightModel.SetPredefinedLightModel(PredefinedLightModel.Ambient);
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XZ);
					break;

				case 3: // wssWireFrameSurface
					surface.FillMode = SurfaceFillMode.None;
					surface.FrameMode = SurfaceFrameMode.MeshFrame;
					chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);
					break;
				}

			}

		/// <summary>
		/// Builds a category radar with five axes titled A to E, a 70 by 70 plot of depth 3 and one
		/// series of five fixed values. Positions 0 and 1 make a line series and 2 and 3 a gold
		/// area series, with markers on 1 and 3. Markers are cylinders in 3D and ellipses in 2D.
		/// </summary>
		private void CreateRadarSeries(int nSubtypeIndex)
		{
			NRadarChart chart = CreateRadarChart();
			chart.RadarMode = RadarMode.Categories;

			this.AddRadarAxis(chart, "A");
			this.AddRadarAxis(chart, "B");
			this.AddRadarAxis(chart, "C");
			this.AddRadarAxis(chart, "D");
			this.AddRadarAxis(chart, "E");

			chart.Wall(ChartWallType.LeftWall).Width = 0;
			chart.Width = 70;
			chart.Height = 70;
			chart.Depth = 3;

			NRadarSeries series = null;
			switch(nSubtypeIndex)
				{
				case 0:
					series = new NRadarLineSeries();
					break;

				case 1:
					series = new NRadarLineSeries();
					series.MarkerStyle.Visible = true;
					break;
					
				case 2:
					series = new NRadarAreaSeries();
					series.FillStyle = new NColorFillStyle(KnownArgbColorValue.Gold);
					break;

				case 3:
					series = new NRadarAreaSeries();
					series.MarkerStyle.Visible = true;
					series.FillStyle = new NColorFillStyle(KnownArgbColorValue.Gold);
					break;
				}

			chart.Series.Add(series);

			// Set the outline color
			series.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.OrangeRed);
			series.DataLabelStyle.Visible = false;
			series.Values.ValueFormatter = new NNumericValueFormatter("0.00");
			series.Name = "Radar";
			series.MarkerStyle.BorderStyle.m_Width.Value = 0;
			series.MarkerStyle.Width = new NLength(2.3f, NRelativeUnit.ParentPercentage);
			series.MarkerStyle.Height = new NLength(2.3f, NRelativeUnit.ParentPercentage);
			series.MarkerStyle.PointShape = (this.m_Enable3D) ? PointShape.Cylinder : PointShape.Ellipse;
			
			// Set the values of the series
			series.Values.Add(10.4);
			series.Values.Add(12);
			series.Values.Add(11.1);
			series.Values.Add(11.5);
			series.Values.Add(9.8);
		}

		/// <summary>
		/// Builds a flat 70 by 70 polar chart with a dashed secondary Y grid and one orange series
		/// outlined in orange-red. Position 0 makes sphere points, 1 and 2 lines, and 3 and 4
		/// areas; 2 and 4 show markers at 2 percent of the parent. Forty points come from
		/// WizardDataSource.Cardioid into the values and angles.
		/// </summary>
		private void CreatePolarSeries(int nSubtypeIndex)
			{
			NPolarChart chart = CreatePolarChart();

			// Resize the chart
			chart.Width = 70;
			chart.Height = 70;
			chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XY);

			// Set the grid line style
				{
				NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.SecondaryY).
					ScaleConfigurator;
				conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
				}

			// Create the series
			NPolarSeries series = null;
			switch (nSubtypeIndex)
				{
				case 0: // wpsPoint
					{
					NPolarPointSeries point = new NPolarPointSeries();
					point.Size = new NLength(2, NRelativeUnit.ParentPercentage);
					point.PointShape = PointShape.Sphere;
					series = point;
					break;
					}

				case 1: // wpsLine
				case 2: // wpsLineWithMarkers
					series = new NPolarLineSeries();
					break;

				case 3: // wpsArea
				case 4: // wpsAreaWithMarkers
					series = new NPolarAreaSeries();
					break;

				// Any other position returns after the chart has been added but before any series
				// is added.
				default:
					return;
				}

			// Set series properties
			series.FillStyle = new NColorFillStyle(KnownArgbColorValue.Orange);
			series.BorderStyle = new NStrokeStyle(1, KnownArgbColorValue.OrangeRed);  // Set the outline color
			series.DataLabelStyle.Visible = false;
			series.Values.ValueFormatter = new NNumericValueFormatter("0.00");
			series.MarkerStyle.PointShape = (this.m_Enable3D) ? PointShape.Cylinder : PointShape.Ellipse;
			series.MarkerStyle.FillStyle = new NColorFillStyle(KnownArgbColorValue.Orange);
			series.MarkerStyle.BorderStyle = new NStrokeStyle(1, KnownArgbColorValue.OrangeRed);  // Set the outline color
			chart.Series.Add(series);

			// Set some polar points
			WizardDataSource.Cardioid(series.Values, series.Angles, 40);

			switch (nSubtypeIndex)
				{
				case 2: // wpsLineWithMarkers
				case 4: // wpsAreaWithMarkers
					series.MarkerStyle.Visible = true;
					series.MarkerStyle.Width = new NLength(2, NRelativeUnit.ParentPercentage);
					series.MarkerStyle.Height = new NLength(2, NRelativeUnit.ParentPercentage);
					break;
				}
			}

		/// <summary>
		/// Builds one cornflower-blue shape series with Y sizes in legend and labels, and five
		/// fixed data points per case. Position 0 draws flat cylinders in an XY scatter with X
		/// sizes in chart units. Position 1 draws bars with X and Z values, and 2 draws spheres
		/// with all three sizes in chart units; both use the XYZ setup.
		/// </summary>
		private void CreateShapeSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NShapeSeries shape = (NShapeSeries) chart.Series.Add(SeriesType.Shape);

			shape.Name = "Shape";

			shape.Legend.Format = "<ysize>";
			shape.DataLabelStyle.Format = "<ysize>";
			shape.FillStyle = new NColorFillStyle(KnownArgbColorValue.CornflowerBlue);

			switch (nSubtypeIndex)
				{
				case 0: // wtsXYScatterBar
					shape.AddDataPoint(new NShapeDataPoint(1, 2.5, 1, 5, 5, 0.4));
					shape.AddDataPoint(new NShapeDataPoint(4, 3.0, 3.2, 5, 6, 0.4));
					shape.AddDataPoint(new NShapeDataPoint(5.9, 4.0, 4.1, 5, 8, 0.4));
					shape.AddDataPoint(new NShapeDataPoint(8.3, 2, 8.2, 5, 4, 0.4));
					shape.AddDataPoint(new NShapeDataPoint(9.1, 4.0, 4.7, 5, 8, 0.4));

					shape.XSizesUnits = MeasurementUnits.Chart;
					shape.InflateMargins = true;
					shape.BorderStyle.m_Width.Value = 0;

					shape.Shape = BarShape.Cylinder;

					shape.UseXValues = true;
					shape.UseZValues = false;

					SetupOrtho3DChart(chart);
					SetupXYScatter(chart);
					break;

				case 1: // wtsXYZScatterBar
					shape.AddDataPoint(new NShapeDataPoint(1, 2.5, 1, 4.5, 5, 4.5));
					shape.AddDataPoint(new NShapeDataPoint(4, 3.0, 3.2, 4.5, 6, 4.5));
					shape.AddDataPoint(new NShapeDataPoint(5.9, 4.0, 4.1, 4.5, 8, 4.5));
					shape.AddDataPoint(new NShapeDataPoint(8.3, 2, 8.2, 4.5, 4, 4.5));
					shape.AddDataPoint(new NShapeDataPoint(9.1, 4.0, 4.7, 4.5, 8, 4.5));

					shape.ZSizesUnits = MeasurementUnits.Chart;
					shape.XSizesUnits = MeasurementUnits.Chart;

					shape.Shape = BarShape.Bar;

					shape.UseXValues = true;
					shape.UseZValues = true;

					shape.InflateMargins = true;
					SetupXYZScatter(chart);
					break;

				case 2:// wtsXYZScatterBubble
					shape.AddDataPoint(new NShapeDataPoint(1.5, 1, 1, 12.7, 12.7, 12.7));
					shape.AddDataPoint(new NShapeDataPoint(6.9, 4.0, 3.2, 9.4, 9.4, 9.4));
					shape.AddDataPoint(new NShapeDataPoint(3.3, 5.9, 4.1, 15.2, 15.2, 15.2));
					shape.AddDataPoint(new NShapeDataPoint(8.1, 8.3, 8.2, 4.5, 4.5, 4.5));
					shape.AddDataPoint(new NShapeDataPoint(5.8, 9.1, 4.7, 2.5, 2.5, 2.5));

					shape.Shape = BarShape.Sphere;

					shape.UseXValues = true;
					shape.UseZValues = true;

					shape.XSizesUnits = MeasurementUnits.Chart;
					shape.ZSizesUnits = MeasurementUnits.Chart;
					shape.YSizesUnits = MeasurementUnits.Chart;

					shape.InflateMargins = true;
					SetupXYZScatter(chart);
					break;
				}
			}

		/// <summary>
		/// Builds one high-low series with a slate blue high fill and an indian red low fill.
		/// Position 1 adds five X values, one per sample point, and switches to the XY scatter
		/// axes.
		/// </summary>
		private void CreateHighLowSeries(int nSubtypeIndex)
		{
			NCartesianChart chart = CreateCartesianChart();

			NHighLowSeries highLow = (NHighLowSeries) chart.Series.Add(SeriesType.HighLow);
			highLow.Name = "High-Low";
			highLow.DataLabelStyle.Visible = false;

			highLow.HighFillStyle = new NColorFillStyle(KnownArgbColorValue.SlateBlue);
			highLow.LowFillStyle = new NColorFillStyle(KnownArgbColorValue.IndianRed);

			WizardDataSource.PositiveIntData(highLow.HighValues, 5, 2);
			WizardDataSource.PositiveIntData(highLow.LowValues, 5, 1);
			chart.Axis(StandardAxis.Depth).Visible = false;

			switch (nSubtypeIndex)
				{
				case 0: // wlsStandardHighLow
					break;

				case 1: // wlsXYHighLow
					highLow.UseXValues = true;

					highLow.XValues.Add(11.2);
					highLow.XValues.Add(14.6);
					highLow.XValues.Add(15.5);
					highLow.XValues.Add(19.0);
					highLow.XValues.Add(20.1);

                    SetupXYScatter(chart);
					break;
				}
		}

		/// <summary>
		/// Builds one slate-blue smooth line series. The first switch gives positions 3 and 4
		/// cylinder markers and 5 sphere markers. The second switch gives 1 and 4 X values on the
		/// XY axes with 1D interpolation off, and gives 2 and 5 X and Z values on the XYZ axes;
		/// positions 0 and 3 stay category-based.
		/// </summary>
		private void CreateSmoothLineSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NSmoothLineSeries smooth = (NSmoothLineSeries) chart.Series.Add(SeriesType.SmoothLine);
			smooth.DataLabelStyle.Format = "<value>";
			smooth.Name = "Smooth Line";
			smooth.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.SlateBlue);
			smooth.MarkerStyle.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.SlateBlue);
			WizardDataSource.PositiveIntData(smooth.Values, 5, 2);

			switch (nSubtypeIndex)
				{
				case 3: // wlsSmoothLineWithMarker
				case 4: // wlsXYSmoothLineWithMarker
					smooth.MarkerStyle.Visible = true;
					smooth.MarkerStyle.PointShape = PointShape.Cylinder;
					break;

				case 5: // wlsXYZSmoothLineWithMarker
					smooth.MarkerStyle.Visible = true;
					smooth.MarkerStyle.PointShape = PointShape.Sphere;
					break;
				}
				
			switch(nSubtypeIndex)
				{
				case 1: // wlsXYSmoothLine
					smooth.UseXValues = true;
					smooth.Use1DInterpolationForXYScatter = false;
					WizardDataSource.PositiveFloatData(smooth.XValues, 5, 4);
					
					SetupXYScatter(chart);
					break;

				case 2: // wlsXYZSmoothLine
					smooth.UseXValues = true;
					smooth.UseZValues = true;
					WizardDataSource.PositiveFloatData(smooth.XValues, 5, 4);
					WizardDataSource.PositiveFloatData(smooth.ZValues, 5, 5);
					
					SetupXYZScatter(chart);
					break;

				case 4: // wlsXYSmoothLine
					smooth.UseXValues = true;
					smooth.Use1DInterpolationForXYScatter = false;
					WizardDataSource.PositiveFloatData(smooth.XValues, 5, 4);

					SetupXYScatter(chart);
					break;

				case 5: // wlsXYZSmoothLineWithMarker
					smooth.UseXValues = true;
					smooth.UseZValues = true;
					WizardDataSource.PositiveFloatData(smooth.XValues, 5, 4);
					WizardDataSource.PositiveFloatData(smooth.ZValues, 5, 5);
					
					SetupXYZScatter(chart);
					break;
				}
			}

		/// <summary>
		/// Builds a Venn chart whose set shapes and labels come from VennHelper, with positions 0
		/// to 3 giving two to five sets.
		/// </summary>
		private void CreateVennSeries(int nSubtypeIndex)
			{
				NVennChart chart = CreateVennChart();

				NVennSeries venn = (NVennSeries)chart.Series.Add(SeriesType.Venn);
				

				switch(nSubtypeIndex)
					{
					case 0: // wks2SetVenn
						VennHelper.TwoSetVenn( venn );
						VennHelper.TwoSetVennLabels( venn );
						break;
				
					case 1: // wks3SetVenn
						VennHelper.ThreeSetVenn( venn );
						VennHelper.ThreeSetVennLabels( venn );
						break;

					case 2: // wks4SetVenn
						VennHelper.FourSetVenn( venn );
						VennHelper.FourSetVennLabels( venn );
						break;

					case 3: // wks5SetVenn
						VennHelper.FiveSetVenn( venn );
						VennHelper.FiveSetVennLabels( venn );
						break;
				}
			}

		/// <summary>
		/// Builds one step line series of sample data with the depth axis hidden. Positions 0 and 1
		/// color the line orange-red or slate blue and add a dashed Y grid, with markers on 1.
		/// Position 2 draws tubes, and 3 draws tape with markers.
		/// </summary>
		private void CreateStepLineSeries(int nSubtypeIndex)
			{
				NCartesianChart chart = CreateCartesianChart();

                NStepLineSeries step = (NStepLineSeries)chart.Series.Add(SeriesType.StepLine);

				step.Name = "Line 1";
				step.DataLabelStyle.Format = "<value>";
				WizardDataSource.PositiveIntData(step.Values, 5, 2);
				chart.Axis(StandardAxis.Depth).Visible = false;

				switch(nSubtypeIndex)
					{
					case 0: // wsdsDataStepLine
						step.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.OrangeRed);
						{
						NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY).ScaleConfigurator;
						conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
						}
						break;

					case 1: // wsdsDataStepLineWithMarker
						step.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.SlateBlue);
						step.MarkerStyle.BorderStyle.m_Color = new NArgbColor(KnownArgbColorValue.SlateBlue);
						step.MarkerStyle.Visible = true;
						{
						NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY).ScaleConfigurator;
						conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
						}
						break;

					case 2: // wsdsTubesStepLine
						step.LineSegmentShape = LineSegmentShape.Tube;
						break;

					case 3: // wsdsTapeStepLine
						step.LineSegmentShape = LineSegmentShape.Tape;
						step.MarkerStyle.Visible = true;
						break;
					}
				}

		/// <summary>
		/// Builds one error bar series of five values, each with lower and upper Y errors of 1.
		/// Positions 3 to 5 repeat 0 to 2 with markers 1.5 percent of the parent in each dimension.
		/// Positions 0 and 3 hide the depth axis, 1 and 4 add X values and X errors on the XY axes,
		/// and 2 and 5 add X and Z values and errors on the XYZ axes.
		/// </summary>
		private void CreateErrorBarSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NErrorBarSeries errorBar = (NErrorBarSeries) chart.Series.Add(SeriesType.ErrorBar);
			errorBar.Name = "Error Bar 1";
			errorBar.DataLabelStyle.Visible = false;
			WizardDataSource.PositiveFloatData(errorBar.Values, 5, 2);

			// Always set the error bars since we can use them all
			for (int i=0; i<5; ++i)
				{
					// Set up the error bars
					errorBar.LowerErrorsY.Add(1);
					// Five pairs are added, one per value, so each point has both a lower and an
					// upper Y error.
					errorBar.UpperErrorsY.Add(1);
				}

			switch (nSubtypeIndex)
				{
				case 3: // wefsWithMarkers
				case 4: // wefsWithMarkers
				case 5: // wefsWithMarkers
					errorBar.MarkerStyle.Visible = true;
					errorBar.MarkerStyle.AutoDepth = false;
					errorBar.MarkerStyle.Width = new NLength(1.5f, NRelativeUnit.ParentPercentage);
					errorBar.MarkerStyle.Height = new NLength(1.5f, NRelativeUnit.ParentPercentage);
					errorBar.MarkerStyle.Depth = new NLength(1.5f, NRelativeUnit.ParentPercentage);
					break;
				}

			switch(nSubtypeIndex)
				{
				case 0: // wefsSimpleErrorBar
				case 3: // wefsWithMarkers
					chart.Axis(StandardAxis.Depth).Visible = false;
					break;

				case 1: // wefsXError
				case 4: // wefsWithMarkers
					SetupXYScatter(chart);

					errorBar.UseXValues = true;
					errorBar.ShowUpperErrorX = true;
					errorBar.ShowLowerErrorX = true;
					WizardDataSource.PositiveFloatData(errorBar.XValues, 5, 4);
					for (int i=0; i<5; ++i)
						{
						errorBar.LowerErrorsX.Add(1);
						errorBar.UpperErrorsX.Add(1);
						}
					break;

				case 2: // wefsXZError
				case 5: // wefsWithMarkers
					SetupXYZScatter(chart);

					errorBar.UseXValues = true;
					errorBar.UseZValues = true;
					errorBar.ShowUpperErrorX = true;
					errorBar.ShowLowerErrorX = true;
					errorBar.ShowUpperErrorZ = true;
					errorBar.ShowLowerErrorZ = true;
					WizardDataSource.PositiveFloatData(errorBar.XValues, 5, 4);
					WizardDataSource.PositiveFloatData(errorBar.ZValues, 5, 5);
					for (int i=0; i<5; ++i)
						{
						errorBar.LowerErrorsX.Add(1);
						errorBar.UpperErrorsX.Add(1);
						errorBar.LowerErrorsZ.Add(1);
						errorBar.UpperErrorsZ.Add(1);
						}
					break;
				}
		}

		/// <summary>
		/// Builds a flat funnel of five equal values of 10 with five colors. Position 1 turns on
		/// custom widths: it appends a sixth value of 0 and six X sizes from 20 down to 8, so each
		/// of the six values has a width.
		/// </summary>
		private void CreateFunnelSeries(int nSubtypeIndex)
		{
			NFunnelChart chart = CreateFunnelChart();

			chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XY);

			NFunnelSeries funnel = (NFunnelSeries) chart.Series.Add(SeriesType.Funnel);
			funnel.Name = "Funnel Chart";

            this.AddFiveColors(funnel);

			funnel.Values.Add(10);
			funnel.Values.Add(10);
			funnel.Values.Add(10);
			funnel.Values.Add(10);
			funnel.Values.Add(10);

			switch(nSubtypeIndex)
				{
				case 0: // wfsNormalFunnel
					break;

				case 1: // wfsCustomXSizesFunnel
					funnel.UseXSizes = true;
					funnel.Values.Add(0);
					funnel.XSizes.Add(20);
					funnel.XSizes.Add(17);
					funnel.XSizes.Add(16);
					funnel.XSizes.Add(14);
					funnel.XSizes.Add(10);
					funnel.XSizes.Add(8);
					break;
				}
		}

		/// <summary>
		/// Builds one box-and-whisker series of five random boxes. Each box has its lower edge in
		/// [1000, 1200), its upper edge 200 to 400 above that, whiskers 20 to 320 beyond the box,
		/// and median and average inside the middle half. Example: lower 1100 and upper 1400 give
		/// diff 300, a median between 1175 and 1325, and outliers from 1850 to 1950 and from 550 to
		/// 650.
		/// </summary>
		private void CreateBoxAndWhiskersSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			// An unseeded Random takes its seed from the clock, so successive rebuilds normally
			// draw different boxes.
			Random rand = new Random();

			NBoxAndWhiskersSeries s = (NBoxAndWhiskersSeries)chart.Series.Add(SeriesType.BoxAndWhiskers);
			s.DataLabelStyle.Visible = false;
			s.OutliersSize = new NLength(0.6f, NRelativeUnit.ParentPercentage);

			for (int i=0; i<5; i++)
				{
				double lower = 1000 + rand.NextDouble()*200;
				double upper = lower + 200 + rand.NextDouble()*200;

				double tinyWhisker = lower - (20 + rand.NextDouble()*300);
				double hugeWhisker = upper + (20 + rand.NextDouble()*300);
				double diff = upper - lower;
				double median = lower + diff*0.25 + rand.NextDouble()*diff*0.5;
				double average = lower + diff*0.25 + rand.NextDouble()*diff*0.5;

				s.UpperBoxValues.Add(upper);
				s.LowerBoxValues.Add(lower);
				s.UpperWhiskerValues.Add(hugeWhisker);
				s.LowerWhiskerValues.Add(tinyWhisker);
				s.MedianValues.Add(median);
				s.AverageValues.Add(average);

				NDoubleList outliers = new NDoubleList();
				outliers.Add(upper + diff*1.5 + rand.NextDouble()*100);
				outliers.Add(lower - diff*1.5 - rand.NextDouble()*100);

				s.OutlierValues.Add(outliers);
				}
			}

		/// <summary>
		/// Builds one smooth area series of sample data. Positions 2 and 3 add cylinder markers,
		/// and positions 1 and 3 switch to X values on the XY scatter axes.
		/// </summary>
		private void CreateSmoothAreaSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NSmoothAreaSeries smooth = (NSmoothAreaSeries) chart.Series.Add(SeriesType.SmoothArea);
			smooth.DataLabelStyle.Format = "<value>";
			smooth.Name = "Smooth Area";
			WizardDataSource.PositiveIntData(smooth.Values, 5, 2);

			switch(nSubtypeIndex)
				{
				case 2: // wlsStandardSmoothAreaWithMarkers
				case 3: // wlsXYSmoothAreaWithMarkers
					smooth.MarkerStyle.Visible = true;
					smooth.MarkerStyle.PointShape = PointShape.Cylinder;
					break;
				}

			switch(nSubtypeIndex)
				{
				case 1: // wlsXYSmoothArea
				case 3: // wlsXYSmoothAreaWithMarkers
					smooth.UseXValues = true;
					WizardDataSource.PositiveFloatData(smooth.XValues, 5, 4);

                    SetupXYScatter(chart);
					break;
				}

			}

		/// <summary>
		/// The Kagi, Renko, point-and-figure and three-line-break builders share one layout. Each
		/// puts a price scale configurator on the X axis that labels values by day and month, fills
		/// X values with FillDatesForPriceChart and adds ten sample values. Here the reversal of 1
		/// is an absolute amount, because the percent flag is off.
		/// </summary>
		private void CreateKagiSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NPriceScaleConfigurator conf = new NPriceScaleConfigurator();
			conf.LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);
			chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;

			NKagiSeries s = (NKagiSeries)chart.Series.Add(SeriesType.Kagi);
			s.ReversalAmount = 1;
			s.ReversalAmountInPercents = false;

			s.UseXValues = true;
			WizardDataSource.PositiveIntData(s.Values, 10, 0);
			WizardDataSource.FillDatesForPriceChart(s.XValues);
			}

		/// <summary>
		/// Renko bricks have an absolute size of 8, because the percent flag is off.
		/// </summary>
		private void CreateRenkoSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NPriceScaleConfigurator conf = new NPriceScaleConfigurator();
			conf.LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);
			chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;

			NRenkoSeries s = (NRenkoSeries)chart.Series.Add(SeriesType.Renko);
			s.BoxSize = 8;
			s.BoxSizeInPercents = false;

			s.UseXValues = true;
			WizardDataSource.PositiveIntData(s.Values, 10, 0);
			WizardDataSource.FillDatesForPriceChart(s.XValues);
			}

		/// <summary>
		/// Point and figure uses high and low values rather than single values, with a box size of
		/// 1 and a reversal of 1.
		/// </summary>
		private void CreatePointAndFigureSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NPriceScaleConfigurator conf = new NPriceScaleConfigurator();
			conf.LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);
			chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;

			NPointAndFigureSeries s = (NPointAndFigureSeries)chart.Series.Add(SeriesType.PointAndFigure);
			s.BoxSize = 1;
			s.ReversalAmount = 1;

			s.UseXValues = true;
			WizardDataSource.PositiveFloatData(s.HighValues, 10, 1);
			WizardDataSource.PositiveFloatData(s.LowValues, 10, 2);
			WizardDataSource.FillDatesForPriceChart(s.XValues);
			}

		/// <summary>
		/// Three line break is set to need three lines for a break.
		/// </summary>
		private void CreateThreeLineBreakSeries(int nSubtypeIndex)
			{
			NCartesianChart chart = CreateCartesianChart();

			NPriceScaleConfigurator conf = new NPriceScaleConfigurator();
			conf.LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.IncludeDayMonth);
			chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = conf;

			NThreeLineBreakSeries s = (NThreeLineBreakSeries)chart.Series.Add(SeriesType.ThreeLineBreak);
			s.NumberOfLinesToBreak = 3;

			s.UseXValues = true;
			WizardDataSource.PositiveIntData(s.Values, 10, 0);
			WizardDataSource.FillDatesForPriceChart(s.XValues);
			}
		#endregion

		#region Helper functions

        /// <summary>
        /// Flattens a chart into the XY plane with zero-width back, left and floor walls and a
        /// hidden depth axis; the bubble builder and the XY shape case use it.
        /// </summary>
        private void SetupOrtho3DChart(NChart chart)
        {
            chart.Projection.SetPredefinedProjection(PredefinedProjection.Plane_XY);

            chart.Wall(ChartWallType.BackWall).Width = 0;
            chart.Wall(ChartWallType.LeftWall).Width = 0;
            chart.Wall(ChartWallType.FloorWall).Width = 0;

            chart.Axis(StandardAxis.Depth).Visible = false;
        }

        /// <summary>
        /// Switches the chart to the horizontal-left style with headlight lighting; the horizontal
        /// bar, float bar and Gantt cases call it.
        /// </summary>
        private void SetupHorizontalChart(NChart chart)
        {
            chart.SetPredefinedChartStyle(PredefinedChartStyle.HorizontalLeft);
            chart.LightModel.SetPredefinedLightModel(PredefinedLightModel.Headlight);
        }

        /// <summary>
        /// Prepares the axes for numeric X data. The Y axis gets a dashed grid on the left and back
        /// walls. A new linear X scale with a dashed grid on the floor and back walls replaces
        /// whatever X configurator the chart had, and the depth axis is hidden. The Y cast throws
        /// if that configurator is not a standard scale configurator.
        /// </summary>
        private void SetupXYScatter(NChart chart)
        {
            // Turn on the grids and change the settings to match old CymevioNETOlap
            NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY).
                ScaleConfigurator;
            conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
            conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.LeftWall, ChartWallType.BackWall};

            NLinearScaleConfigurator lconf = new NLinearScaleConfigurator();
            lconf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
            lconf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.BackWall};

            chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = lconf;

            chart.Axis(StandardAxis.Depth).Visible = false;
        }

        /// <summary>
        /// Three-axis form of the XY setup, with linear X and depth scales, dashed grids on the
        /// walls each axis faces, an isometric view, and width, height and depth all set to 45.
        /// </summary>
        private void SetupXYZScatter(NChart chart)
        {
            // Turn on the grids and change the settings to match old CymevioNETOlap
            NStandardScaleConfigurator conf = (NStandardScaleConfigurator)chart.Axis(StandardAxis.PrimaryY).
                ScaleConfigurator;
            conf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
            conf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.LeftWall, ChartWallType.BackWall};

            NLinearScaleConfigurator lconf = new NLinearScaleConfigurator();
            lconf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
            lconf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.BackWall};
            chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator = lconf;

            lconf = new NLinearScaleConfigurator();
            lconf.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
            lconf.MajorGridStyle.ShowAtWalls = new ChartWallType[]{ChartWallType.FloorWall, ChartWallType.LeftWall};
            chart.Axis(StandardAxis.Depth).ScaleConfigurator = lconf;

            chart.Projection.SetPredefinedProjection(PredefinedProjection.Isometric315_2);

            chart.Width = 45;
            chart.Height = 45;
            chart.Depth = 45;
        }

        /// <summary>
        /// Sets fill styles 0 to 4 to red, yellow, pale green, cornflower blue and medium orchid,
        /// giving the five sample data points distinct colors.
        /// </summary>
        private void AddFiveColors(NSeries series)
        {
            series.FillStyles[0] = new NColorFillStyle(KnownArgbColorValue.Red);
            series.FillStyles[1] = new NColorFillStyle(KnownArgbColorValue.Yellow);
            series.FillStyles[2] = new NColorFillStyle(KnownArgbColorValue.PaleGreen);
            series.FillStyles[3] = new NColorFillStyle(KnownArgbColorValue.CornflowerBlue);
            series.FillStyles[4] = new NColorFillStyle(KnownArgbColorValue.MediumOrchid);
        }

        /// <summary>
        /// Adds one radar axis titled title, with a silver ruler border on every axis. The first
        /// axis added, detected by an empty Axes collection, gets a dashed gainsboro grid on the
        /// back wall, and every later axis turns AutoLabels off. The cast requires the new axis to
        /// start with a linear scale configurator.
        /// </summary>
        private void AddRadarAxis(NRadarChart chart, string title)
        {
            // Create and configure the radar axis
            NRadarAxis axis = new NRadarAxis();
            axis.Title = title;

            NLinearScaleConfigurator sc = (NLinearScaleConfigurator)axis.ScaleConfigurator;
            sc.RulerStyle.BorderStyle.Color = Color.Silver;

            if (chart.Axes.Count == 0)
            {
                sc.MajorGridStyle.LineStyle.Color = Color.Gainsboro;
                sc.MajorGridStyle.LineStyle.Pattern = LinePattern.Dash;
                sc.MajorGridStyle.SetShowAtWall(ChartWallType.BackWall, true);
            }
            else
            {
                sc.AutoLabels = false;
            }

            // Add the axis to the chart
            chart.Axes.Add(axis);
        }
		#endregion
	}
}
