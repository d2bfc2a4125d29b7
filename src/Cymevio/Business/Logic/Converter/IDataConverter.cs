/*
 * One-method contract that takes a ReportDataSet and returns one.
 */
using System;
using Cymevio.Business.Logic.Report;

namespace Cymevio.Business.Logic.Converter
{
    public interface IDataConverter
    {
        ReportDataSet ConvertDataSet(ReportDataSet dataSet);
    }
}
