/*
 * Kinds of project entity, as reported by file and tag containers.
 */
namespace Lormezo.Core.Serialization
{
    public enum EntityType
    {
        Article,
        File,
        Reference,
        Image,
        Term
    }
}
