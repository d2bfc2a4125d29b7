using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Win;

namespace Cymevio.Analytics.Chart.Controls
{
    /// <summary>
    /// The chart designer: a new chart for a table, or a chart file opened, shown beside the side
    /// panel where its type, series, title, legend and 3D are set. Save writes the chart file and,
    /// where a preview path is given, a picture of the chart there.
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
            ButtonItem btnClose = new ButtonItem();
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Click += delegate { Close(); };
            bar.Items.AddRange(new BaseItem[] { btnSave, btnClose });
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
