/*
 * A DataSet created with constraint checking off and the invariant culture as its locale, so loads
 * skip constraint checks and do not depend on the machine's culture.
 */
using System.Data;
using System.Globalization;

namespace Cymevio.Business.Logic.Report
{
    public class ReportDataSet : DataSet
    {
        public ReportDataSet(string dataSetName) : base(dataSetName)
        {
            this.EnforceConstraints = false;
            this.Locale = CultureInfo.InvariantCulture;
        }     
    }
}
