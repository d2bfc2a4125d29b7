/*
 * Base class for the managers. It holds a message service that subclass constructors assign and
 * its own DataSetManager. It wraps DataSetManager.GetDataSet so that load errors are shown to the
 * user, who then decides whether to continue.
 */
using System;
using System.Collections.Generic;
using Cymevio.Common.Utility;
using System.Windows.Forms;
using System.Data;
using Cymevio.Framework.Services;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Provider;
using Cymevio.Common.Framework.Settings;
using Cymevio.Framework.Core;
using Cymevio.Business.Logic.Report;

namespace Cymevio.Business.Logic.Base
{
    public class BaseManager
    {
        /// <summary>
        /// Stays null until a subclass constructor sets it, and GetDataSetList needs it for its
        /// dialogs.
        /// </summary>
        internal IMessageService ims;
        internal DataSetManager dataManager = new DataSetManager();
                
        public BaseManager()
        {
        }

        /// <summary>
        /// devamet comes back false only when errorMsg is non-empty and the user answers No. A null
        /// provider returns an empty list with devamet true. An exception from GetDataSet is shown
        /// in a dialog and also leaves devamet true with the empty list.
        /// </summary>
        protected List<DataSet> GetDataSetList(IProjectService ps, DatabaseProvider provider, List<SourceData> tableList, bool demo, out bool devamet)
        {
            List<DataSet> dataSetList = new List<DataSet>();

            if (provider == null)
            {
                devamet = true;

                return dataSetList;
            }

            string errorMsg = string.Empty;

            try
            {
                dataSetList = dataManager.GetDataSet(ps, provider, tableList, demo, out errorMsg);
            }

            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }

            devamet = true;

            if (errorMsg.Length > 0)
            {
                // Table errors are gathered into errorMsg instead of being thrown, and here the
                // user chooses whether to go on with the tables that did load.
                DialogResult dr = ims.ShowQuestionDialog("Error:" + errorMsg + " Dou you want to continue?");

                if (dr == DialogResult.No)
                    devamet = false;
            }

            return dataSetList;
        }
    }
}
