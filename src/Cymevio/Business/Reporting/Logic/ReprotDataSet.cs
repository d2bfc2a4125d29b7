/*
 * A DataSet that is created with constraint enforcement turned off.
 */
namespace Cymevio.Business.Reporting.Logic {
    using System.Data;

    public class ReprotDataSet : DataSet {

        public ReprotDataSet() {
            EnforceConstraints = false;
        }
    }
}
