using System.Data;
using Cymevio.Business.Logic.Converter;
using Cymevio.Business.Logic.Report;
using Cymevio.Database.Provider;

namespace Cymevio.Database.Enterprise.Converter.NetDataSet
{
    /// <summary>
    /// Converts a data set's values as the provider's kind of database needs, through the
    /// converter ConverterFactory gives for it; a plain DataSet is copied into a ReportDataSet
    /// first.
    /// </summary>
    public class DataSetConverterManager
    {
        public DataSet ConvertDataSet(DatabaseProvider provider, DataSet dataSet)
        {
            ReportDataSet reportDataSet = dataSet as ReportDataSet;
            if (reportDataSet == null)
            {
                reportDataSet = new ReportDataSet(dataSet.DataSetName);
                foreach (DataTable table in dataSet.Tables)
                    reportDataSet.Tables.Add(table.Copy());
            }
            return ConverterFactory.CreateDataConverter(provider).ConvertDataSet(reportDataSet);
        }
    }
}
