/*
 * Describes an entity with an id that lists its attached files by id and reports its entity type.
 */
using System;
using System.Collections.Generic;

namespace Lormezo.Core.Interfaces
{
    public interface IFileContainer
    {
        String Id { get; set; }
        List<string> FileIds { get; set; }
        bool HasFiles { get; }
        Serialization.EntityType EntityType { get; }
    }
}
