/*
 * Contract for objects that can produce a deep copy, returned untyped as object.
 */
namespace Lormezo.Core.Generic
{
    public interface IDeepCopy
    {
        object CreateDeepCopy();
    }
}
