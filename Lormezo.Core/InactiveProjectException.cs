namespace Lormezo.Core
{
    /// <summary>
    /// Thrown when a project is inactive.
    /// </summary>
    public class InactiveProjectException : System.Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InactiveProjectException()
        {
        }
    }
}
