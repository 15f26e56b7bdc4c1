/*
 * Plain property bag holding the login details needed to reach a server project.
 */
namespace Lormezo
{
    public class ServerLogin
    {
        public string Username { get; set; }
        public string PasswordHash { get; set; }
        public string Server { get; set; }
        public string ProjectId { get; set; }
    }
}
