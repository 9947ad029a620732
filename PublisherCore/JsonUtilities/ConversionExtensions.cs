/*
 * Evaluates a comparison rule between two values of the same IComparable type. JsonNullConverter
 * uses this to decide whether a value counts as null.
 */
using System;
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
    public static class ConversionExtensions
    {
        /// <summary>
        /// Builds a lookup of the six rules on each call and invokes the entry for rule. Equal and
        /// NotEqual use Equals, and the others use CompareTo, so LessThan with 3 and 5 gives true.
        /// Any rule outside these six makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static bool EvaluateRule<T>(this EvaluationRule rule, T leftOperand, T rightOperand)
            where T : IComparable =>
            (new Dictionary<EvaluationRule, Func<T, T, bool>>
            {
                { EvaluationRule.Equal, (left, right) => left.Equals(right) },
                { EvaluationRule.LessThan, (left, right) => left.CompareTo(right) < 0 },
                { EvaluationRule.LessThanOrEqual, (left, right) => left.CompareTo(right) <= 0 },
                { EvaluationRule.GreaterThan, (left, right) => left.CompareTo(right) > 0 },
                { EvaluationRule.GreaterThanOrEqual, (left, right) => left.CompareTo(right) >= 0 },
                { EvaluationRule.NotEqual, (left, right) => !left.Equals(right) },
            })[rule].Invoke(leftOperand, rightOperand);
    }
}
