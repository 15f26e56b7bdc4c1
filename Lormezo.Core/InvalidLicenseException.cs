namespace Lormezo.Core
{
    /// <summary>
    /// Thrown when the license is invalid, has expired or its limits are exceeded.
    /// </summary>
    public class InvalidLicenseException : System.Exception
    {
        /// <summary>
        /// All flags start false and the count zero. Throwers set whichever apply after
        /// construction, and several may be set together.
        /// </summary>
        public bool HasExpired;
        public bool IsInvalid;
        public bool CalsExceeded;
        public int MaximumAllowedCals;
        public bool MaximumConcurrentUsersExceeded;
        public bool MaximumConcurrentReadersExceeded;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InvalidLicenseException()
        {
        }
    }
}
