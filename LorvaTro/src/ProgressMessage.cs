/*
 * Progress notification sent through the event aggregator, carrying a text, a percent value,
 * cancelling and completed flags, and an increment.
 */
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    [ComVisible(true), ComSourceInterfaces(typeof(IMessage)), ClassInterface(ClassInterfaceType.AutoDual), Guid("CF80D989-5E40-48B6-B985-DE2E03079C76")]

    
    public class ProgressMessage:IMessage 
    {
        public string Message { get; set; }
        public int Percent { get; set; }
        public bool Completed { get; set; }
        public bool Cancelling { get; set; }
        public int Increment { get; set; }

        /// <summary>
        /// In the parameter order, cancelling comes before completed, matching
        /// EventAggregator.PublishProgress. No range is enforced on percent.
        /// </summary>
        public ProgressMessage(string message, int percent, bool cancelling, bool completed, int increment)
        {
            Message = message;
            Percent = percent;
            Cancelling = cancelling;
            Completed = completed;
            Increment = increment;
        }
    }
}
