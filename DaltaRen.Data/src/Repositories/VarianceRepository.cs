/*
 * Stores Variance records through BaseRepository's generic Create, Get, Update and Delete, and
 * maps each DataRow into a Variance by fixed column positions. When it is built without a data
 * provider and _items is empty, the constructor seeds six named variances with Sequence 1 to 6
 * through CreateItem.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Data.Repositories
{
	public class VarianceRepository : BaseRepository<Variance>, IVarianceRepository
	{
        #region Constructor

		public VarianceRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // Seeding happens only when there is no provider. If _items already holds entries when
            // the constructor runs, nothing is added.
            if (dataProvider == null && _items.Count == 0)
            {
	            // Each seed sets Name, Description and Sequence only. No ID is assigned here, so
	            // any ID comes from Create.
	            CreateItem(new Variance()
	            {
		            Name = "Gross Taxable",
		            Description = "Gross Taxable",
		            Sequence = 1
	            });

	            CreateItem(new Variance()
	            {
		            Name = "Gross NIable",
		            Description = "Gross NIable",
		            Sequence = 2
	            });

	            CreateItem(new Variance()
	            {
		            Name = "Net Pay",
		            Description = "Net Pay",
		            Sequence = 3
	            });

	            CreateItem(new Variance()
	            {
		            Name = "Tax",
		            Description = "Tax",
		            Sequence = 4
	            });

	            CreateItem(new Variance()
	            {
		            Name = "Employee's NI",
		            Description = "Employee's NI",
		            Sequence = 5
	            });

	            CreateItem(new Variance()
	            {
		            Name = "Employer's NI",
		            Description = "Employer's NI",
		            Sequence = 6
	            });
			}
        }

        #endregion

        #region IVarianceRepository members

        public int CreateItem(Variance item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public Variance GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<Variance> GetItems()
        {
            return Get();
        }

        public IEnumerable<Variance> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(Variance item)
        {            
            Update(item);
        }
        #endregion

        /// <summary>
        /// The positional mapping is column 0 ID, 1 Name, 2 Description and 3 Sequence. The
        /// (String) casts throw InvalidCastException on DBNull, unlike VarianceTemplateRepository,
        /// which substitutes an empty string.
        /// </summary>
        protected override Variance MakeFromDataRow(DataRow row)
        {
            return new Variance()
            {
                  ID = (int)row[0]
                , Name = (String)row[1]
                , Description = (String)row[2]
                , Sequence = (int)row[3]
            };
        }
	}
}
