using System;

namespace Cymevio.Dashboard.Core.Base
{
    /// <summary>
    /// Work a component has done for it: the steps it tells, then its result or its error.
    /// </summary>
    public abstract class BaseVisualiserWorker
    {
        public delegate void FinishedEventHandler(object source, object result, Exception exp);

        public delegate void WorkEventHandler(object source, int step, string msg);

        public event FinishedEventHandler OnFinishedEvent;

        public event WorkEventHandler OnWorkEvent;

        protected void Step(int step, string msg)
        {
            if (OnWorkEvent != null)
                OnWorkEvent(this, step, msg);
        }

        protected void Finished(object result, Exception exp)
        {
            if (OnFinishedEvent != null)
                OnFinishedEvent(this, result, exp);
        }
    }
}
