namespace Lormezo.Core
{
    /// <summary>
    /// Thrown when a user is already logged in.
    /// </summary>
    public class UserAlreadyLoggedInException : System.Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public UserAlreadyLoggedInException()
        {
        }
    }
}
