/*
 * Declares a class whose RenderReport method accepts a Stimulsoft report and a DataSet, and whose
 * FindComponents method returns null rather than a list.
 */
namespace Cymevio.Business.Reporting.Rendering {
    using System.Collections.Generic;
    using System.Data;

    using Cymevio.Framework.Services;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Components;

    public class ReportRenderingEngine {

        public ReportRenderingEngine() {            
        }
        
        public void RenderReport(StiReport report, DataSet dataset) {
            
        }

        public List<StiComponent> FindComponents() {
            return null;
        }
    }

}
