namespace DaltaRen.Data.Interfaces
{
    /// <summary>
    /// Interface to set up an AddEdit Item
    /// </summary>
    public interface IAddEditItem
    {
        /// <summary>
        /// Gets or sets the ID
        /// </summary>
        /// <value>The ID.</value>
        int ID { get; set; }
        /// <summary>
        /// Gets the ID as string.
        /// </summary>
        /// <value>The id as string.</value>
        string IdAsString { get; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }
    }
}
