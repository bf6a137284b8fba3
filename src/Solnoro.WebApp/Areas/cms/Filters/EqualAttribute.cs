/*
 * Validation attribute that passes only when the decorated value equals another property of the
 * same object, found by name through reflection. A missing property gives a "Property X not
 * found." error. A null value always fails, even when the other property is also null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class EqualAttribute : ValidationAttribute
    {
        private string OtherProperty { get; set; }
        private string ErrorMessage { get; set; }

        public EqualAttribute(string otherProperty, string errorMessage = null)
        {
            OtherProperty = otherProperty;
            // This private ErrorMessage hides the base ValidationAttribute.ErrorMessage and is
            // placed directly into each ValidationResult, so the base message is never used.
            ErrorMessage = errorMessage ?? string.Format("Not equal");
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var otherPropertyInfo = validationContext.ObjectType.GetProperty(OtherProperty);
            if (otherPropertyInfo == null)
                return new ValidationResult(string.Format("Property {0} not found.", OtherProperty));
            var otherToValidate = otherPropertyInfo.GetValue(validationContext.ObjectInstance, null);
            // The comparison uses the value's own Equals: "a" matches "a", but a boxed int 1 does
            // not match a boxed long 1.
            if (value != null)
                return !value.Equals(otherToValidate) ? new ValidationResult(ErrorMessage) : null;
            return new ValidationResult(ErrorMessage);
        }
    }
}
