/*
 * Maps each EvaluationRule to a comparison and applies it to two operands of one IComparable type.
 */
using System;
using System.Collections.Generic;
namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
	public enum EvaluationRule
	{
		Equal,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
		NotEqual
	}

	public static class ConversionExtensions
	{
		public static bool EvaluateRule<T>(this EvaluationRule rule,
				T leftOperand, T rightOperand) where T : IComparable
		{
			// The table is rebuilt on every call. Equal and NotEqual use Equals, while the
			// ordering rules compare CompareTo's sign with zero. For example, GreaterThanOrEqual
			// on 5 and 3 gives 5.CompareTo(3) > 0, so the result is true.
			var comparisons = new Dictionary<EvaluationRule,
					Func<T, T, bool>>{
				{ EvaluationRule.Equal, (left, right) => left.Equals(right) },
				{ EvaluationRule.LessThan, (left, right) => left.CompareTo(right) < 0 },
				{ EvaluationRule.LessThanOrEqual, (left, right) => left.CompareTo(right) <= 0 },
				{ EvaluationRule.GreaterThan, (left, right) => left.CompareTo(right) > 0 },
				{ EvaluationRule.GreaterThanOrEqual, (left, right) => left.CompareTo(right) >= 0 },
				{ EvaluationRule.NotEqual, (left, right) => !left.Equals(right) }
			};


			// An undefined rule value throws KeyNotFoundException. A null leftOperand throws
			// inside the lambda.
			return comparisons[rule](leftOperand, rightOperand);
		}
	}
}
