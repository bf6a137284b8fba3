/*
 * Makes a member required only when another property of the same object, read by reflection,
 * equals a given condition value.
 */
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Filters
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class RequiredIfAttribute : ValidationAttribute
    {
        public RequiredIfAttribute(string otherProperty, object condition, string errorMessage = null)
        {
            this.OtherProperty = otherProperty;
            this.Condition = condition;
            this.ErrorMessage = errorMessage;
        }

        private string OtherProperty { get; set; }
        private object Condition { get; set; }
        private string ErrorMessage { get; set; }
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            var property = validationContext.ObjectType.GetProperty(this.OtherProperty);
            // A missing property fails validation with the supplied message, or with "Property X
            // not found." when no message was given.
            if (property == null)
                return string.IsNullOrEmpty(ErrorMessage)
                           ? new ValidationResult(string.Format("Property {0} not found.",
                                                                OtherProperty))
                           : new ValidationResult(ErrorMessage); // shouldn't really happen
            var otherValue = property.GetValue(validationContext.ObjectInstance, null);

            // The static object.Equals handles nulls, so a null condition matches an unset
            // property.
            bool conditionMet = Equals(otherValue, Condition);
            if (!string.IsNullOrEmpty(ErrorMessage))
                base.ErrorMessage = ErrorMessage;
            // Only null counts as missing. With RequiredIf("HasPhone", true), HasPhone true and
            // Phone null fails, while an empty string passes.
            return conditionMet && value == null
                       ? new ValidationResult(ErrorMessage)
                       : null;
        }
    }
}
