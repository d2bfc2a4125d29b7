namespace Cymevio.Framework.Base
{
    /// <summary>
    /// An import or export that tells its progress, in percent, and its end.
    /// </summary>
    public abstract class BaseIEManager
    {
        public delegate void EIEventHandler(object sender, int step, string msg);

        public delegate void EIEventFinisHandler(object sender, string msg);

        public event EIEventHandler OnEIEvent;

        public event EIEventFinisHandler OnEIEventFinished;

        protected void RaiseStep(int step, string msg)
        {
            if (OnEIEvent != null)
                OnEIEvent(this, step, msg);
        }

        protected void RaiseFinished(string msg)
        {
            if (OnEIEventFinished != null)
                OnEIEventFinished(this, msg);
        }
    }
}
