namespace Brarozo.Payroll.Components.PublisherCore
{
    /// <summary>
    /// The base logger discards every message; subclasses override Publish to record it.
    /// </summary>
    public class MessageLogger
    {
        /// <summary>
        /// Publishes the specified category, with associated text.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="text">The text.</param>
        public virtual void Publish(Category category, string text)
        {
            return;
        }
    }

}
