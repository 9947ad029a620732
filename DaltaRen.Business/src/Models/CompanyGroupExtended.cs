/*
 * Named group of companies whose list starts empty, so companies can be added without creating it
 * first.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Business.Models
{
    public class CompanyGroupExtended : BaseModel
    {
        public string Name { get; set; }

        public List<Company> Companies = new List<Company>();
    }
}
