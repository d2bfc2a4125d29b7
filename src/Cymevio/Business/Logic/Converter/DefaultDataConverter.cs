/*
 * Fallback converter that returns the same ReportDataSet instance it receives; ConvertDataSet is
 * virtual, so a subclass can change that.
 */
using System;
using Cymevio.Business.Logic.Report;

namespace Cymevio.Business.Logic.Converter
{
    public class DefaultDataConverter : IDataConverter
    {
        public DefaultDataConverter():base()
        { 
        }

        public virtual ReportDataSet ConvertDataSet(ReportDataSet dataSet)
        {
            return dataSet;
        }
    }
}
