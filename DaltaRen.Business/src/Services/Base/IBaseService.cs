/*
 * Defines the create, read, update and delete contract that the service interfaces here extend,
 * limited to types derived from BaseModel.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Business.Services.Base
{
    public interface IBaseService<T> where T : BaseModel
    {
        int CreateItem(T item);
        T GetItem(int id);
        IEnumerable<T> GetItems();
        IEnumerable<T> GetItems(Dictionary<string, object> parameters);
        void UpdateItem(T item);
        bool DeleteItem(int id);
    }
}
