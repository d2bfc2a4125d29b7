/*
 * Loads project data sources into one DataSet for reporting. GetDataSet walks the source list. A
 * name that contains a dot or ends in "query" is treated as a saved query: it is read from the
 * "Queries" archive and run through QueryMachine. Any other name is read as a whole table through
 * the provider, limited to demoDataCount rows in demo mode. Table read errors collect in errorMsg,
 * and the finished DataSet is passed through a provider-specific converter. GetDataTable reads a
 * single table the same way but lets its errors propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cymevio.Business.Logic.Converter;
using Cymevio.Common.IO;
using Cymevio.Business.Data.Query;
using System.Windows.Forms;
using Cymevio.Common.Utility;
using Cymevio.Framework.Services;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Util;
using Cymevio.Database.Provider.Logic;
using Cymevio.Business.Logic.Report;

namespace Cymevio.Business.Logic.Report
{
    public class DataSetManager
    {
        private IDataConverter converter;
        /// <summary>
        /// This is the project archive folder that GetQuery reads saved query files from.
        /// </summary>
        private string archiveFolder = "Queries";  
        /// <summary>
        /// Row count passed to ExecuteSelect when demo is true.
        /// </summary>
        private int demoDataCount = 100;

        public DataSetManager()
        {
        }

        /// <summary>
        /// The query file is copied to a temp path and loaded before the using block disposes the
        /// TempFile.
        /// </summary>
        private NQueryData GetQuery(IProjectService projService, string queryName)
        {
            using (TempFile tempFile = new TempFile())
            {
                projService.GetProjectFile(archiveFolder, queryName, tempFile.Path);

                return NQueryData.Load(tempFile.Path);
            }
        }

        public List<DataSet> GetDataSet(IProjectService projService, DatabaseProvider provider, List<SourceData> tableList, bool demo, out string errorMsg)
        {
            List<DataSet> dataSetList = new List<DataSet>();
            // All sources go into this one DataSet, so on a normal return the list holds exactly
            // one element.
            ReportDataSet dataSet = new ReportDataSet("MainDataSet");                       
            
            dataSet.EnforceConstraints = false;
            // EndInit is in the finally block, so it runs even when a query throws part way
            // through the loop.
            dataSet.BeginInit();

            errorMsg = string.Empty;

            try
            {
                foreach (var sourceData in tableList)
                {
                    if (String.IsNullOrEmpty(sourceData.Name))
                        continue;

                    // For example, "sales.query" and "monthlyquery" take the query path, while
                    // "Customers" is read as a table.
                    if (sourceData.Name.IndexOf('.') != -1 || sourceData.Name.EndsWith("query"))
                    {
                        NQueryData queryData = GetQuery(projService, sourceData.Name);

                        var parameters = new List<QueryItem>();
                        // The empty parameter list is passed as an object because ExecuteQuery
                        // takes that argument by ref as object.
                        object extended = parameters;
                        QueryMachine qm = new QueryMachine();
                        DataSet resultSet = qm.ExecuteQuery(provider, sourceData.Name, queryData.Definition, ref extended);

                        foreach (DataTable table in resultSet.Tables)
                        {
                            // Each table is copied because a DataTable can belong to only one
                            // DataSet, and resultSet is disposed afterwards.
                            dataSet.Tables.Add(table.Copy());
                        }

                        resultSet.Dispose();
                        resultSet = null;
                    }

                    else
                    {
                        // Only the table branch catches errors. An exception on the query branch
                        // leaves the loop and reaches the caller after EndInit.
                        try
                        {
                            string normalizedSql = SqlUtil.NormalizeSqlName(sourceData.Name);
                            
                            string demoSelectCmd;
                            string selectCmd;
                            DataTable table;

                            if (demo)
                            {
                                demoSelectCmd = provider.GetSelectCmd(normalizedSql, null);
                                table = provider.ExecuteSelect(demoSelectCmd, 1, demoDataCount);
                            }                       

                            else
                            {
                                selectCmd = provider.GetSelectCmd(normalizedSql, null);
                                table = provider.ExecuteSelect(selectCmd);
                            }
                            
                            // The table is named with the source name as given, not the normalized
                            // SQL name.
                            table.TableName = sourceData.Name;
                            dataSet.Tables.Add(table);
                        }

                        catch (Exception ex)
                        {
                            // Messages accumulate, each with a leading space, so two failed tables
                            // give " msgA msgB". A non-empty result makes
                            // BaseManager.GetDataSetList ask the user whether to continue.
                            errorMsg = errorMsg + " " + ex.Message;
                        }
                    }
                }                
            }

            finally
            {
                dataSet.EndInit();
            }

            // When the provider is null no conversion is done, and any table source will already
            // have failed inside the catch.
            if (provider != null)
            {
                converter = ConverterFactory.CreateDataConverter(provider);
                converter.ConvertDataSet(dataSet);
            }

            dataSetList.Add(dataSet);
            
            return dataSetList;
        }

        /// <summary>
        /// There is no catch here, so provider exceptions reach the caller, and errorMsg is always
        /// empty when the method returns.
        /// </summary>
        public DataTable GetDataTable(DatabaseProvider provider, string tableName, bool demo, out string errorMsg)
        {
            DataTable table = new DataTable(tableName);
            
            errorMsg = string.Empty;

            try
            {
                string normalizedSql = SqlUtil.NormalizeSqlName(tableName);
                
                if (demo)
                {
                    string demoSelectCmd = provider.GetSelectCmd(normalizedSql, null);                    
                    table = provider.ExecuteSelect(demoSelectCmd, 1, demoDataCount);
                }

                else
                {
                    string selectCmd = provider.GetSelectCmd(normalizedSql, null);                    
                    // The non-demo read passes 1 and 1000000000, whereas GetDataSet uses the
                    // one-argument overload.
                    table = provider.ExecuteSelect(selectCmd, 1, 1000000000);
                }
            }

            finally
            {
                // This runs in finally, so the returned table always carries the requested name
                // and not the one the provider gave it.
                table.TableName = tableName;
            }
        
            return table;
        }
    }
}
