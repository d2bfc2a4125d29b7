/*
 * Drives the chart dialogs against the shop database. A chart is made in the designer by setting
 * its side-panel controls, then read back through separate file managers, drawn in the viewer and
 * saved as a picture. DesignedChart is shared by the first two tests and returns the item whose
 * FullPath and PreviewPath the asserts read. Each dialog is handled by a callback given to Dialogs
 * before the call that opens it, and that callback closes the form itself. Template thumbnails and
 * the setup form's name checks are tested without a database.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Charting.Templates;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.BI.Data.Chart;
using Cymevio.Business.Gui.Win.Chart;
using Cymevio.Business.Logic.Chart;
using Cymevio.Charting.Core.Data;
using Cymevio.Charting.Win;
using Cymevio.Common.Utility;
using Cymevio.Database.Provider;
using Xunit;

namespace Cymevio.Tests
{
    public class ChartTests : TempFolder
    {
        /// <summary>
        /// A chart of the orders' amounts made in the designer as the Charts panel opens it: a line
        /// series added in the side panel, a title, then Save.
        /// </summary>
        private NChartItem DesignedChart(DatabaseProvider provider, MainWindow window)
        {
            NChartItem item = new NChartItem { Name = "Orders.Chart", FullPath = Path.Combine(Dir, "tmp1.Chart"), PreviewPath = Path.Combine(Dir, "temp", "tmp1.png") };
            Dialogs.WhenShown("Chart Designer", form =>
            {
                // Controls are looked up by Name among everything Dialogs.All returns for the
                // form. Single throws if a name is missing or appears twice, so renaming a
                // designer control fails the test here.
                Control Field(string name) => Dialogs.All(form).Single(control => control.Name == name);
                ((Button)Field("btnAddSerie")).PerformClick();
                ((ComboBox)Field("cbType")).SelectedItem = "Line";
                ((ComboBox)Field("cbValues")).SelectedItem = "amount";
                Field("txtTitle").Text = "Orders";
                // Save comes after the series and title are set, so the saved file holds a line
                // series of orders.amount and the title Orders, as the first test asserts.
                Dialogs.ClickItem(form, "Save");
                form.Close();
            });
            // DesignChart is called only after the callback is in place. Its "orders" argument is
            // the table name that GetTableName later reads back from the file.
            new ChartManager(window).DesignChart(window, provider, item, "orders", false);
            return item;
        }

        [Fact]
        public void ANewChartIsSavedWithItsSeriesAndDefinitionAndOpensAgainTheSame()
        {
            NChartItem item;
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = new MainWindow(maria);
                item = DesignedChart(maria, window);
                Assert.Empty(window.Messages);
            }

            ChartFileManager file = new ChartFileManager();
            // The file is read by a fresh ChartFileManager after the database provider is
            // disposed, so these checks rest only on what was written to disk.
            Assert.Equal("orders", file.GetTableName(item.FullPath));
            file.OpenFile(item.FullPath);
            ChartSerieData serie = file.ChartData.Series.Single();
            // The test picks only the type and the value column. The table prefix on both columns
            // and the argument column orders.id come from the designer itself.
            Assert.Equal(new[] { "Line", "orders.amount", "orders.id" }, new[] { serie.ChartType.ToString(), serie.ValueColumn, serie.ArgumentColumn });
            MSChartControl control = new MSChartControl();
            control.LoadChart(file.ChartDefinitionFile);
            Assert.Equal("Orders", control.Chart.Titles[0].Text);
            Assert.Equal(SeriesChartType.Line, control.Chart.Series[serie.Name].ChartType);
            Assert.True(File.Exists(item.PreviewPath));

            // A chart file made and saved by one manager keeps what was set in between.
            ChartFileManager made = new ChartFileManager();
            made.NewFile(Path.Combine(Dir, "made.Chart"));
            made.ChartData.TableName = "customers";
            made.SaveFile();
            // The file saved by made is read through the other manager, file, so the table name
            // must be written into the file, not just held in made.
            Assert.Equal("customers", file.GetTableName(Path.Combine(Dir, "made.Chart")));
        }

        [Fact]
        public void TheViewerDrawsAChartFileWithTheDatabasesRowsAndSavesItAsAPicture()
        {
            string png = Path.Combine(Dir, "orders.png");
            int points = 0;
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = new MainWindow(maria);
                NChartItem item = DesignedChart(maria, window);
                // The shop starts with three orders, and this insert makes four, so the viewer's
                // first series is expected to end with 4 points.
                maria.ExecuteSelect("INSERT INTO orders VALUES (4, 2, 300)");
                Dialogs.WhenShown("Chart Viewer", form =>
                {
                    MSChartControl control = Dialogs.All(form).OfType<MSChartControl>().Single();
                    points = control.Chart.Series[0].Points.Count;
                    control.SaveChartAsImage(png);
                    form.Close();
                });
                new ChartManager(window).ViewChart(window, maria, item);
                Assert.Empty(window.Messages);

                // A chart file that is not there gives an error, and no progress window stays open.
                NChartItem missing = new NChartItem { Name = "Gone.Chart", FullPath = Path.Combine(Dir, "gone.Chart") };
                new ChartManager(window).ViewChart(window, maria, missing);
                new ChartManager(window).DesignChart(window, maria, missing, "", true);
                Assert.NotEmpty(window.Messages);
                Assert.Empty(Application.OpenForms.OfType<Cymevio.Framework.Dialogs.ProgressBarDialog>());
            }

            Assert.Equal(4, points);
            using (Bitmap picture = new Bitmap(png))
            {
                HashSet<Color> colors = new HashSet<Color>();
                // Sampling every third pixel in both directions keeps the loop short. More than
                // five distinct colours means the saved image is not blank or one flat colour.
                for (int x = 0; x < picture.Width; x += 3)
                    for (int y = 0; y < picture.Height; y += 3)
                        colors.Add(picture.GetPixel(x, y));
                Assert.True(colors.Count > 5);
            }
        }

        [Fact]
        public void ATemplateGivesAChartItsAreaAndBorderStyle()
        {
            ChartTemplateFactory factory = new ChartTemplateFactory();
            factory.InitStyles();
            // ElementAt(1) takes the second template offered for line charts. The red area,
            // embossed border and 64 by 64 thumbnail asserted below belong to that one.
            IChartTemplate template = factory.GetAvailableTemplates(SeriesChartType.Line).ElementAt(1);

            Image thumbnail = template.GetChartImage();

            Assert.Equal(new Size(64, 64), thumbnail.Size);
            Assert.Equal(Color.Red, template.Chart.ChartAreas["Default"].BackColor);
            Assert.Equal(BorderSkinStyle.Emboss, template.Chart.BorderSkin.SkinStyle);
            Assert.Equal(SeriesChartType.Line, template.Chart.Series[0].ChartType);
        }

        [Fact]
        public void TheChartSetupRefusesAnEmptyNameAndOneThatExists()
        {
            ChartItemCollection charts = new ChartItemCollection();
            charts.Add(new NChartItem { Name = "Sales.Chart" });
            List<string> refusals = new List<string>();
            Dialogs.OnShown("New Chart", field =>
            {
                ((Button)field("btnOk")).PerformClick();
                refusals.Add(field("lbError").Text);
                // The existing item is Sales.Chart, so for "sales" to be refused the check must
                // ignore case and the ".Chart" extension passed to the form.
                field("txtName").Text = "sales";
                ((Button)field("btnOk")).PerformClick();
                refusals.Add(field("lbError").Text);
                field("txtName").Text = "Costs";
            });
            List<SourceData> sources = new List<SourceData> { new SourceData("customers", "Table"), new SourceData("orders", "Table") };
            using (ChartSetupForm form = new ChartSetupForm(sources, new MainWindow(null), charts, "orders", ".Chart", false))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Costs", "orders" }, new[] { form.ChartName, form.TableName });
            }
            Assert.Equal(new[] { "A chart needs a name.", "A chart of that name exists." }, refusals);
        }
    }
}
