/*
 * An attribute that attaches an EvaluationRule to a member; EnumHelper.GetNullRule reads it back.
 */
using System;

namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
    public class NullRuleAttribute : Attribute
    {
        public NullRuleAttribute(EvaluationRule nullRule) => NullRule = nullRule;

        public EvaluationRule NullRule { get; set; }
    }
}
