/*
 * Keeps a user's name and password and a process-wide login state; LogIn.Current and LogIn.Valid
 * are static and can be set from anywhere, and nothing here keeps Valid in step with Current.
 */
namespace Security
{
    public class Credentials
    {
        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets the PW.
        /// </summary>
        /// <value>
        ///     The PW.
        /// </value>
        public string Pw { get; set; } = string.Empty;
    }

    /// <summary>
    /// Static, so there is one login per process; Current stays null until something assigns it.
    /// </summary>
    public static class LogIn
    {
        /// <summary>
        ///     Gets or sets the credentials.
        /// </summary>
        /// <value>
        ///     The credentials.
        /// </value>
        public static Credentials Current { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this <see cref="LogIn" /> is valid.
        /// </summary>
        /// <value>
        ///     <c>true</c> if valid; otherwise, <c>false</c>.
        /// </value>
        public static bool Valid { get; set; }
    }
}
