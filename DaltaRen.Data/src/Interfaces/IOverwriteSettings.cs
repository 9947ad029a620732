namespace DaltaRen.Data.Interfaces
{
    using DaltaRen.Data.Models.Enums;

    /// <summary>
    /// Interface for a confirm overwrite lib
    /// </summary>
    public interface IOverwriteSettings
    {
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        string Item { get; }
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        /// <value>The name of the item.</value>
        string ItemName { get; }
        /// <summary>
        /// Gets the name of the client.
        /// </summary>
        /// <value>The name of the client.</value>
        string ClientName { get; }
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        OverwriteResult Result { get; set; }
    }
}
