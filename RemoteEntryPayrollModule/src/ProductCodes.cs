/*
 * Reports whether a lookup string appears, ignoring case, inside any code of one of two fixed
 * product-code lists, chosen by the ProductCodeType argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule
{
    public static class ProductCodes
    {
        public static readonly List<string> EarnieProductCodes = new List<string> { "EarnieEXCQ", "EarnieFARM", "EarnieCAPG", "EarniePP", "EarniePL", "EarnieBAS", "EarnieINT", "EarnieBUS", "EarnieEXEC" };
        public static readonly List<string> BusinessProductCodes = new List<string> { "IP", "IB", "IA" };

        public static bool Contains(ProductCodeType type, string lookupValue)
        {
            // A null lookupValue throws here, because Trim is called on it.
            lookupValue = lookupValue.Trim();
            List<string> Codes = new List<string>(0);

            // Any type other than EARNIE32 selects the business list.
            if (type == ProductCodeType.EARNIE32)
            {
                Codes = EarnieProductCodes;
            }
            else
            {
                Codes = BusinessProductCodes;
            }

            // This is a substring test, not equality. "bas" matches "EarnieBAS", "I" matches all
            // three business codes, and an empty or all-space lookup matches every code.
            List<string> res = Codes.FindAll(s => s.ToUpper().Contains(lookupValue.ToUpper()));

            if (res != null && res.Count > 0)
            {
                return true;
            }
            return false;
        }

    }
}
