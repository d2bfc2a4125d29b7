/*
 * A sealed workflow CodeActivity taking one string input argument, Text, whose value Execute reads
 * from the activity context.
 */
namespace Cymevio.Business.Reporting.Logic {
    using System.Activities;
    using System.Data;

    using Cymevio.Database.Provider;

    public sealed class ReportExportActivity : CodeActivity {
        public InArgument<string> Text { get; set; }

        protected override void Execute(CodeActivityContext context) {
            string text = context.GetValue(this.Text);
        }
    }
}
