/*
 * Converter chosen for MySQL providers; it returns the same ReportDataSet instance it receives.
 */
using System;
using Cymevio.Business.Logic.Report;

namespace Cymevio.Business.Logic.Converter
{
    public class MySQLDataConverter : IDataConverter
    {
        public ReportDataSet ConvertDataSet(ReportDataSet dataSet)
        {
            return dataSet;
        }
    }
}
