using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    /// <summary>
    /// Use this attribute to show field only of some condition is true (comparing to zero).
    /// Can be used on any assignable field (bool, int, float, double, object, etc.)
    /// Works with any level of nesting.
    /// For example, if you have such class structure:
    /// 
    /// public class Skill
    /// {
    ///     public SkillType SkillType;  // enum, user can select some value, there are only two of them: Passive and Active
    ///     
    ///     [Conditional(nameof(SkillType)]
    ///     public PassiveSkill passiveSkill;
    /// }
    /// 
    /// Then PassiveSkill class fields will be visible only if user selects "Passive" skill type.
    /// </summary>
    public class ConditionalAttribute : PropertyAttribute
    {
        /// <summary>
        /// Public read-only variable conditionProperty with values other than zero.
        /// </summary>
        public readonly string conditionProperty;

        /// <summary>
        /// Custom conditional attribute.
        /// </summary>
        /// <param name="conditionProperty">Target variable type</param>
        public ConditionalAttribute(string conditionProperty)
        {
            // Stores the name of the controlling field; the field is shown only while that value
            // is non-zero.
            this.conditionProperty = conditionProperty;
        }
    }
}
