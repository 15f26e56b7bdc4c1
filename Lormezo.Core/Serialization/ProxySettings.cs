using System;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// ProxySettings represents proxy server settings.
    /// </summary>
    [System.Serializable]
    public class ProxySettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether [use default].
        /// </summary>
        /// <value><c>true</c> if [use default]; otherwise, <c>false</c>.</value>
        public bool UseDefault { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [user defined].
        /// </summary>
        /// <value><c>true</c> if [user defined]; otherwise, <c>false</c>.</value>
        public bool UserDefined { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [authentication required].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [authentication required]; otherwise, <c>false</c>.
        /// </value>
        public bool AuthenticationRequired { get; set; }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>The login.</value>
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

    }
}
