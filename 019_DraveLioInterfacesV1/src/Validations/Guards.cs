using System;
using System.IO;

namespace DraveLio.Interfaces.V1.Validations
{
    /// <summary>
    /// Argument checks at the start of a method: each throws when its condition is not met.
    /// </summary>
    public static class Guards
    {
        public static void AgainstNull(object value, string parameterName = null)
        {
            if (value == null)
                throw new ArgumentNullException(parameterName ?? nameof(value));
        }

        /// <summary>
        /// The same check as AgainstNull, also callable as value.ValidateArgumentNullException().
        /// </summary>
        public static void ValidateArgumentNullException(this object value, string parameterName = null)
        {
            AgainstNull(value, parameterName);
        }

        public static void AgainstNullOrEmpty(string value, string parameterName = null)
        {
            AgainstNull(value, parameterName);
            if (value.Length == 0)
                throw new ArgumentException("The value must not be empty.", parameterName ?? nameof(value));
        }

        public static void AgainstDirectoryNotFound(string directory)
        {
            if (!Directory.Exists(directory))
                throw new DirectoryNotFoundException($"The directory \"{directory}\" does not exist.");
        }
    }
}
