namespace Lormezo.Core
{
    /// <summary>
    /// Thrown when a username or password is invalid.
    /// </summary>
    public class InvalidUsernameOrPasswordException : System.Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InvalidUsernameOrPasswordException()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message.</param>
        public InvalidUsernameOrPasswordException(string message) : base(message)
        {
        }
    }
}
