/*
 * Caches the service's items in Items and sends create, update and delete to the service,
 * reloading the whole list after each write so that lookups by ID see the change.
 */
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models.Base;
using DaltaRen.UI.Controller.Base;

namespace DaltaRen.UI.Controller
{
    public class TestRepositroyController<T> : BaseController where T : BaseModel
    {
        private IBaseService<T> service;

        public TestRepositroyController(IBaseService<T> service)
        {
            this.service = service;
        }

        public List<T> Items = new List<T>();

        public void PopulateItems()
        {
            // The cast throws at runtime unless the service returns an actual List<T>.
            this.Items = (List<T>)service.GetItems();
        }

        public void DeleteItem(int id)
        {
            service.DeleteItem(id);
            PopulateItems();
        }

        public T Item(int id)
        {
            // Searches only the cached list, so PopulateItems or a write must run first; throws if
            // no item or several items match.
            return Items.Single(i => i.ID == id);
        }

        public void UpdateItem(T item)
        {
            service.UpdateItem(item);
            PopulateItems();
        }

        public void CreateItem(T item)
        {
            service.CreateItem(item);
            PopulateItems();
        }
    }
}
