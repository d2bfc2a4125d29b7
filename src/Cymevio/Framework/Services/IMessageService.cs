using System;
using System.Windows.Forms;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Shows the program's messages to the user.
    /// </summary>
    public interface IMessageService
    {
        void ShowErrorDialog(Exception exp);

        void ShowErrorDialog(string msg);

        void ShowErrorDialog(string msg, Exception exp);

        void ShowInfoDialog(string msg);

        DialogResult ShowQuestionDialog(string msg);
    }
}
