/*
 * Immutable validation message with a severity, built only through Create. Two errors are equal
 * when their types match and their messages match while ignoring case under the current culture.
 */
using System;

namespace ZenleLin.Models
{
    /// <summary>
    /// Represents a Validation Error
    /// </summary>
    public class ValidationError
    {
        /// <summary>
        /// Private, so Create is the only way to build one, and the private setters keep it
        /// unchanged after that.
        /// </summary>
        private ValidationError() { }

        /// <summary>
        /// Gets the Type of Error
        /// </summary>
        public ErrorTypes ErrorType { get; private set; }

        /// <summary>
        /// Gets the Error Message
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Creates a Validation Error
        /// </summary>
        public static ValidationError Create(ErrorTypes errorType, string message)
        {
            ValidationError retValue = new ValidationError();
            retValue.ErrorType = errorType;
            retValue.ErrorMessage = message;
            return retValue;
        }

        /// <summary>
        /// Returns false for null or for another type. Otherwise it compares the enum exactly and
        /// the message case-insensitively under the current culture, so "Bad input" equals "bad
        /// input".
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ValidationError comp = obj as ValidationError;
            if (comp == null)
                return false;

            return comp.ErrorType == ErrorType && comp.ErrorMessage.Equals(ErrorMessage, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// XORs the message hash with the enum's integer value.
        /// </summary>
        public override int GetHashCode() { return ErrorMessage.GetHashCode() ^ (int)ErrorType; }

        /// <summary>
        /// Values are Info = 0, Warning = 1 and Error = 2; the later two follow on implicitly from
        /// the first.
        /// </summary>
        public enum ErrorTypes
        {
            Info = 0,
            Warning,
            Error
        }
        

    }
}
