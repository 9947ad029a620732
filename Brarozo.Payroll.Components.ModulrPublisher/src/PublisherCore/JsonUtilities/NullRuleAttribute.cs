/*
 * Attribute that holds the EvaluationRule used to compare a value with its null sentinel.
 */
using System;
namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
	public class NullRuleAttribute : Attribute
    {
        public NullRuleAttribute(EvaluationRule nullRule)
        {
            NullRule = nullRule;
        }

        public EvaluationRule NullRule { get; set; }
    }
}
