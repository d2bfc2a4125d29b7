namespace Cymevio.Workflow.Core
{
    /// <summary>
    /// Where the activities of a running workflow tell what they do.
    /// </summary>
    public interface IWorkflowLogService
    {
        void Log(string msg);

        void Log(int step, string msg);
    }
}
