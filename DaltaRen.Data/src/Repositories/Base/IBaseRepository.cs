namespace DaltaRen.Data.Repositories.Base
{
    using System.Collections.Generic;

    using DaltaRen.Data.Models.Base;

    /// <summary>
    /// Interface for a base repository
    /// </summary>
    /// <typeparam name="T">the item type</typeparam>
	public interface IBaseRepository<T> where T : BaseModel
    {
        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Newly created ID</returns>
        int CreateItem(T item);
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns> Item</returns>
        T GetItem(int id);
        /// <summary>
        /// Gets the items.
        /// </summary>
        IEnumerable<T> GetItems();
        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>An IEnumeration of Items</returns>
        IEnumerable<T> GetItems(Dictionary<string, object> parameters);
        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        void UpdateItem(T item);
        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="id">The id.</param>
		bool DeleteItem(int id);
    }
}
