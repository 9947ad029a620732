using System.Threading.Tasks;

namespace LorvaTro
{
    /// <summary>
    /// This class represents a task object for a particular service
    /// </summary>
    internal class RunningTask
    {
        /// <summary>
        /// A Task, the service it serves and the method name are kept together so a running task
        /// can be traced back to its call.
        /// </summary>
        public Task Task { get; private set; }
        public WebService Service { get; private set; }
        public string Method { get; private set; }

        /// <summary>
        /// With this constructor all three properties stay null, since their setters are private.
        /// </summary>
        public RunningTask()
        {

        }

        public RunningTask(Task t, WebService s, string m)
        {
            Task = t;
            Service = s;
            Method = m;
        }
    }
}
