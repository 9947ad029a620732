/*
 * Stores records that place a variance into a variance template, each with a sequence, a
 * difference percentage, a difference value and an inclusion flag. Every create, read, update and
 * delete goes straight to BaseRepository, and MakeFromDataRow maps seven positional columns.
 * Without a data provider and with _items empty, the constructor seeds three rows tying template 1
 * to variances 1, 2 and 3.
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
	public class VarianceTemplateVariancesRepository : BaseRepository<VarianceTemplateVariance>, IVarianceTemplateVariancesRepository
	{
        #region Constructor

		public VarianceTemplateVariancesRepository(IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // The seeded rows refer to VarianceTemplateID 1 and VarianceIDs 1 to 3 by number. They
            // line up with the seeds of VarianceTemplateRepository and VarianceRepository only if
            // those items receive IDs starting at 1 in creation order.
            if (dataProvider == null && _items.Count == 0)
            {
	            // Every seed starts with both differences at zero and IsIncluded false, so none of
	            // the three variances counts as included until it is updated.
	            CreateItem(new VarianceTemplateVariance()
	            {
		            VarianceTemplateID = 1,
		            VarianceID = 1,
		            Sequence = 1,
		            DifferencePercentage = 0,
		            DifferenceValue = 0,
		            IsIncluded = false
	            });

	            CreateItem(new VarianceTemplateVariance()
	            {
		            VarianceTemplateID = 1,
		            VarianceID = 2,
		            Sequence = 2,
		            DifferencePercentage = 0,
		            DifferenceValue = 0,
		            IsIncluded = false
	            });

	            CreateItem(new VarianceTemplateVariance()
	            {
		            VarianceTemplateID = 1,
		            VarianceID = 3,
		            Sequence = 3,
		            DifferencePercentage = 0,
		            DifferenceValue = 0,
		            IsIncluded = false
	            });
            }
        }

        #endregion

        #region IVarianceTemplateVariancesRepository members

        public int CreateItem(VarianceTemplateVariance item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public VarianceTemplateVariance GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<VarianceTemplateVariance> GetItems()
        {
            return Get();
        }

        public IEnumerable<VarianceTemplateVariance> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(VarianceTemplateVariance item)
        {            
            Update(item);
        }
        #endregion

        /// <summary>
        /// Columns must arrive as ID, template ID, variance ID, sequence, percentage, value and
        /// included flag. The (decimal) unboxing needs both difference columns to hold boxed
        /// decimals exactly, so a double or DBNull there throws InvalidCastException.
        /// </summary>
        protected override VarianceTemplateVariance MakeFromDataRow(DataRow row)
        {
            return new VarianceTemplateVariance()
            {
                  ID = (int)row[0]
                , VarianceTemplateID = (int)row[1]
                , VarianceID = (int)row[2]
                , Sequence = (int)row[3]
                , DifferencePercentage = (decimal)row[4]
                , DifferenceValue = (decimal)row[5]
                , IsIncluded = (Boolean)row[6]
            };
        }
	}
}
