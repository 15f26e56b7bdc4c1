/*
 * The two kinds of credential a client can use: Windows or username.
 */
namespace Lormezo.Core.Serialization
{
    public enum ClientCredentialType
    {
        Windows,
        Username
    }
}
