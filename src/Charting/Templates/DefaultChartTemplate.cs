/*
 * Defines two types for chart templates. TemplateCategory holds an icon, a display name and a
 * chart type, for example to describe one entry in a list of templates. DefaultChartTemplate
 * records a chart type, an area style and a border style, and adds no features of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;

using System.Windows.Forms.DataVisualization.Charting;
using Charting.Templates.Styles;
using System.Drawing.Design;

namespace Charting.Templates
{
    public class TemplateCategory
    {
       

        private System.Drawing.Image icon;
        private string name = string.Empty;
        private SeriesChartType category = SeriesChartType.Column;

        public TemplateCategory(System.Drawing.Image img, string name,SeriesChartType cat)
        {
            // The constructor assigns through the properties, whose setters only store the value,
            // so a null image or name is kept as given.
            this.Icon = img;
            this.Name = name;
            this.Category = cat;
        }

       
        public System.Drawing.Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }
       
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public SeriesChartType Category
        {
            get { return category; }
            set { category = value; }
        }
    }

    public class DefaultChartTemplate : BaseChartTemplate, IChartTemplate
    {

        /// <summary>
        /// Stores the three arguments without checks into ChartType, chartArea and borderStyle,
        /// which come from BaseChartTemplate.
        /// </summary>
        public DefaultChartTemplate(SeriesChartType ctype, BaseChartAreaStyle chartArea, BaseChartBorderStyle borderStyle)
        {
            ChartType = ctype;
            this.chartArea = chartArea;
            this.borderStyle = borderStyle;

        }

        public string TemplateName
        {
            // Returns this same fixed name whatever chart type the constructor received.
            get { return "Simple Column Chart"; }

        }
        /// <summary>
        /// Empty override, so calling it changes nothing in this class.
        /// </summary>
        public override void AddFeatures()
        {
        }


    }
}
