/*
 * Checks that a member equals another property of the same object. The other property is found by
 * name through reflection, and this attribute's own message is reported when the two differ.
 */
using System;
using System.Reflection;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Filters
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class EqualAttribute : ValidationAttribute
    {
        private string OtherProperty { get; set; }
        private string ErrorMessage { get; set; }

        public EqualAttribute(string otherProperty, string errorMessage = null)
        {
            this.OtherProperty = otherProperty;
            this.ErrorMessage = errorMessage ?? "Not equal"; 
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The lookup uses the type being validated, so a misspelled name produces a failure
            // reading "Property X not found."
            var property = validationContext.ObjectType.GetProperty(OtherProperty);
            if (property == null)
                return new ValidationResult(string.Format("Property {0} not found.", OtherProperty)); // shouldn't really happen
            var otherValue = property.GetValue(validationContext.ObjectInstance, null);
            // value.Equals needs matching types, so a boxed int 5 does not equal a long 5. A null
            // value always fails, even when the other property is null too.
            if (value != null)
                return !value.Equals(otherValue)
                    ? new ValidationResult(this.ErrorMessage)
                    : null;
            return new ValidationResult(this.ErrorMessage);
        }
    }
}
