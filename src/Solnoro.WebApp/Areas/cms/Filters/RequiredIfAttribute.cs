/*
 * Validation attribute that makes a value required only while another property of the same object
 * equals a given Condition. IsValid reads that property by reflection and compares it with
 * Condition through object.Equals. It fails when the condition holds and the value is null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class RequiredIfAttribute : ValidationAttribute
    {
        public RequiredIfAttribute(string otherProperty, object condition, string errorMessage = null)
        {
            OtherProperty = otherProperty;
            Condition = condition;
            ErrorMessage = errorMessage;
        }

        private string OtherProperty { get; set; }
        private object Condition { get; set; }
        private string ErrorMessage { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var otherPropertyInfo = validationContext.ObjectType.GetProperty(OtherProperty);
            if (otherPropertyInfo == null)
            {
                // A custom message, when given, replaces the "Property X not found." text.
                return string.IsNullOrEmpty(ErrorMessage)
                        ? new ValidationResult(string.Format("Property {0} not found.", OtherProperty))
                        : new ValidationResult(ErrorMessage);
            }
            var otherToValidate = otherPropertyInfo.GetValue(validationContext.ObjectInstance, null);
            // object.Equals handles nulls: with Condition null, the rule applies whenever the
            // other property is null.
            var condMet = Equals(otherToValidate, Condition);
            // The private ErrorMessage hides the base one, so it is copied into base.ErrorMessage
            // here for FormatErrorMessage to use; without it the base default message applies.
            if (!string.IsNullOrEmpty(ErrorMessage))
                base.ErrorMessage = ErrorMessage;

            // Only null counts as missing. With Condition true and the other property true, a null
            // value fails, while "" passes.
            return (condMet && value == null) ? new ValidationResult(FormatErrorMessage(validationContext.DisplayName)) : null;
        }
    }
}
