using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Core.Data;
using Cymevio.Charting.Win;

namespace Cymevio.Analytics.Chart.Controls
{
    /// <summary>
    /// The chart designer: a new chart for a table, or a chart file opened, shown beside the side
    /// panel where its type, series, title, legend and 3D are set, or through the chart wizard.
    /// Save writes the chart file and, where a preview path is given, a picture of the chart there.
    /// </summary>
    public class MSChartDesignerForm : Form
    {
        private readonly ChartFileManager cfileManager = new ChartFileManager();
        private readonly MSChartControl msChartControl = new MSChartControl();
        private readonly MSContainerLeftControl settings = new MSContainerLeftControl();
        private DataSet data;

        public MSChartDesignerForm()
        {
            Text = "Chart Designer";
            ClientSize = new Size(1000, 680);
            StartPosition = FormStartPosition.CenterScreen;
            Bar bar = new Bar();
            bar.Dock = DockStyle.Top;
            bar.Stretch = true;
            ButtonItem btnSave = new ButtonItem();
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.ButtonStyle = eButtonStyle.ImageAndText;
            btnSave.Image = Cymevio.Business.Main.Images.save16;
            btnSave.Click += delegate { SaveChart(); };
            ButtonItem btnWizard = new ButtonItem();
            btnWizard.Name = "btnWizard";
            btnWizard.Text = "Chart Wizard";
            btnWizard.Click += delegate { RunWizard(); };
            ButtonItem btnClose = new ButtonItem();
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Click += delegate { Close(); };
            bar.Items.AddRange(new BaseItem[] { btnSave, btnWizard, btnClose });
            settings.Dock = DockStyle.Left;
            settings.ChartControl = msChartControl.Chart;
            msChartControl.Dock = DockStyle.Fill;
            Controls.Add(msChartControl);
            Controls.Add(settings);
            Controls.Add(bar);
        }

        public string ChartPath { get; set; }

        public string PreviewPath { get; set; }

        public ChartData ChartData
        {
            get { return cfileManager.ChartData; }
        }

        public MSChartControl ChartControl
        {
            get { return msChartControl; }
        }

        /// <summary>
        /// The table of the chart's data; null without data.
        /// </summary>
        public DataTable DataTable
        {
            get { return data == null || data.Tables.Count == 0 ? null : data.Tables[ChartData.TableName] ?? data.Tables[0]; }
        }

        public void OpenChart(string path, DataSet dataSet)
        {
            ChartPath = path;
            data = dataSet;
            cfileManager.OpenFile(path);
            msChartControl.LoadChart(cfileManager.ChartDefinitionFile);
            msChartControl.VisualizeData(cfileManager.ChartDataContainer, dataSet);
        }

        /// <summary>
        /// A new chart file for the table, with one chart area and a legend.
        /// </summary>
        public void NewChart(string path, string tableName, DataSet dataSet)
        {
            cfileManager.NewFile(path);
            OpenChart(path, dataSet);
            ChartData.TableName = tableName;
            msChartControl.Chart.ChartAreas.Add(new ChartArea("Default"));
            msChartControl.Chart.Legends.Add(new Legend());
        }

        /// <summary>
        /// The wizard chooses the chart's type, subtype and 3D; its type is given to every series
        /// (the wizard's "Bar" is a column chart). Cancel keeps the chart as it was.
        /// </summary>
        public void RunWizard()
        {
            string type = ChartData.ChartType, subType = ChartData.ChartSubType;
            bool enable3D = ChartData.Enable3D;
            using (ChartWizardForm wizard = new ChartWizardForm(ChartData, DataTable))
                if (wizard.ShowDialog(this) != DialogResult.OK)
                {
                    ChartData.ChartType = type;
                    ChartData.ChartSubType = subType;
                    ChartData.Enable3D = enable3D;
                    return;
                }
            SerieChartType serieType;
            if (Enum.TryParse(ChartData.ChartType == "Bar" ? "Column" : ChartData.ChartType.Replace(" ", ""), out serieType))
                foreach (ChartSerieData serie in ChartData.Series)
                    serie.ChartType = serieType;
            foreach (ChartArea area in msChartControl.Chart.ChartAreas)
                area.Area3DStyle.Enable3D = ChartData.Enable3D;
            msChartControl.VisualizeChart();
        }

        public void SaveChart()
        {
            msChartControl.Chart.Serializer.Save(cfileManager.ChartDefinitionFile);
            cfileManager.SaveFile();
            if (string.IsNullOrEmpty(PreviewPath))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(PreviewPath)));
            msChartControl.SaveChartAsImage(PreviewPath);
        }
    }
}
