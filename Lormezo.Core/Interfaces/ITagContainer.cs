/*
 * Describes an entity with an id that carries a list of tag strings and reports its entity type.
 */
using System;
using System.Collections.Generic;

namespace Lormezo.Core.Interfaces
{
    public interface ITagContainer
    {
        List<string> Tags { get; set; }
        bool HasTags { get; }
        String Id { get; set; }
        Serialization.EntityType EntityType { get; }
    }
}
