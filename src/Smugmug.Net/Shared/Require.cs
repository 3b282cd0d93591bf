using System;

namespace Smugmug
{
    /// <summary>
    /// Checks the arguments handed to the library before any request is made.
    /// </summary>
    public static class Require
    {
        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        /// <param name="value">The argument's value.</param>
        /// <param name="name">The argument's name.</param>
        public static void NotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the value is null and an
        /// <see cref="ArgumentException"/> when it is empty.
        /// </summary>
        /// <param name="value">The argument's value.</param>
        /// <param name="name">The argument's name.</param>
        public static void NotNullOrEmpty(string value, string name)
        {
            NotNull(value, name);

            if (value.Length == 0)
            {
                throw new ArgumentException("The value must not be empty.", name);
            }
        }
    }
}
