/*
 * Builds chart templates by pairing every border style with every chart-area style, once per
 * series chart type, and caches each type's list. InitStyles fills the two style lists.
 * GetAvailableTemplates builds a type's list on its first request and returns that same list
 * afterwards, so InitStyles must run before the first request for any type.
 */
using System.Collections.Generic;

namespace Charting.Templates
{
    using Charting.Templates.Styles;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Drawing.Imaging;

    public class ChartTemplateFactory
    {
        public void InitStyles()
        {
            borderStyles.Clear();
            chartAreas.Clear();

            borderStyles.Add(new EmbosChartBorderStyle());
            borderStyles.Add(new RaisedChartBorderStyle());
            borderStyles.Add(new NoneChartBorderStyle());

            chartAreas.Add(new BlueChartAreaStyle());

            chartAreas.Add(new RedChartAreaStyle());
        }

        public Dictionary<SeriesChartType,List<IChartTemplate>> chartTemps = new Dictionary<SeriesChartType,List<IChartTemplate>>();

        /// <summary>
        /// Returned as is by GetAvailableCategories; nothing in this class adds to it.
        /// </summary>
        public List<TemplateCategory> cats = new List<TemplateCategory>();

        public List<BaseChartBorderStyle> borderStyles = new List<BaseChartBorderStyle>();

        public List<BaseChartAreaStyle> chartAreas = new List<BaseChartAreaStyle>();

        private List<IChartTemplate> AddChartTemplates(SeriesChartType ctype)
        {
            List<IChartTemplate> lt = new List<IChartTemplate>();
            // The list is cached before it is filled, so later calls get this same instance.
            chartTemps[ctype] =  lt;
            foreach (var borderStyle in borderStyles)
            {
                foreach (var chartAreaStyle in chartAreas)
                {
                    // Border-major order: three borders and two areas give six templates, Emboss
                    // with Blue first and None with Red last.
                    lt.Add(new DefaultChartTemplate(ctype,chartAreaStyle,borderStyle));
                }
            }


            return lt;
                        
        }

        public IEnumerable<IChartTemplate> GetAvailableTemplates(SeriesChartType ctype)
        {
            List<IChartTemplate> lt = null ;
            if (!chartTemps.TryGetValue(ctype, out lt))
            {
                lt = AddChartTemplates(ctype);
            }

            return lt;
        }

        public List<TemplateCategory> GetAvailableCategories()
        {
            return cats;
        }
    }
}
