/*
 * A progress display. Start opens it, optionally with a cancel service and a parent, StatusInfo
 * reports a step and a message, and Stop or Close ends it.
 */
using System.Windows.Forms;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Shows the progress of a long task.
    /// </summary>
    public interface IProgressBarService
    {
        void Start(IProgressService cancelService, string title, string msg, Form parent);

        void Start(IProgressService cancelService, string title, string msg);

        void StatusInfo(int step, string msg);

        void Stop();

        void Close();

        void Show(IProgressService cancelService, string title, string msg, Control parent);
    }
}
