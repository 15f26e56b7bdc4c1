/*
 * Plain data holders: one describes server connection settings for XML serialization with the
 * password left out, and the other holds a project's title, id and authentication requirement
 * flags.
 */
using System;
using System.Xml.Serialization;

namespace Lormezo.Core.Serialization
{
    [Serializable]
    public class ServerConnection
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public ClientCredentialType ClientCredentialType { get; set; }
        public string Username { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// XmlSerializer skips this property, so after deserialization Password is null and must be
        /// supplied again.
        /// </summary>
        [XmlIgnore]
        public string Password { get; set; }
    }

    public class ProjectInfo
    {
        public bool IsValidWindowsAuthentication { get; set; }
        public bool PasswordRequired { get; set; }
        public bool UsernameRequired { get; set; }
        public string Title { get; set; }
        public string Id { get; set; }
    }
}
