/*
 * Test workflow activity that logs its start and then blocks for five seconds. It writes "Hello
 * World" and the YourText argument to the console and logs that it has completed.
 */
using System;
using System.Activities;
using Cymevio.Workflow.Core;
using Cymevio.Business.Logic.Activities;

namespace Cymevio.Workflow.Logic
{
    [ActivitiyCategory(ActivityCategory.Common)]
    public sealed class HelloWorldActivity : CodeActivity
    {
        // Define an activity input argument of type string
        public InArgument<string> YourText { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            IWorkflowLogService log = context.GetExtension<IWorkflowLogService>();

            log.Log("Executing HelloWorldActivity Activity...");

            log.Log("Sleeping for test...");
            // This waits 5000 ms on the executing thread, so the activity does not finish until
            // the sleep ends.
            System.Threading.Thread.Sleep(5000);
            string yourText = context.GetValue(this.YourText);

            Console.WriteLine("Hello World");
            Console.WriteLine("Your Text:" + yourText);

            log.Log("HelloWorldActivity completed.");
        }
    }
}
