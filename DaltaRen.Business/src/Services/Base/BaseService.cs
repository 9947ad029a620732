/*
 * Generic service for any BaseModel type. It forwards each create, read, update and delete call
 * unchanged to the IBaseRepository<T> given to its constructor, and returns whatever the
 * repository returns. Derived services reuse the protected _repository for their own
 * repository-specific queries.
 */
using System.Collections.Generic;

using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Repositories.Base;

namespace DaltaRen.Business.Services.Base
{
    public class BaseService<T> where T : BaseModel
    {
        /// <summary>
        /// Typed as the base interface, so subclasses either cast it or keep a typed copy to reach
        /// repository-specific methods.
        /// </summary>
        protected readonly IBaseRepository<T> _repository;

        public BaseService(IBaseRepository<T> repository)
        {
            _repository = repository;
        }

        public int CreateItem(T item)
        {
            return _repository.CreateItem(item);
        }

        public bool DeleteItem(int id)
        {
            return _repository.DeleteItem(id);
        }

        public T GetItem(int id)
        {
            return _repository.GetItem(id);
        }

        public IEnumerable<T> GetItems()
        {
            return _repository.GetItems();
        }

        public IEnumerable<T> GetItems(Dictionary<string, object> parameters)
        {
            return _repository.GetItems(parameters);
        }

        public void UpdateItem(T item)
        {
            _repository.UpdateItem(item);
        }
    }
}
