/*
 * Serializable record of an entity's type, id and optional text; the parameterless constructor
 * lets serializers build it before setting properties.
 */
using System;

namespace Lormezo.Core.Serialization
{
    [Serializable]
    public class Entity
    {
        public EntityType Type { get; set; }
        public string Id { get; set; }
        public string Text { get; set; }

        public Entity() { }

        public Entity(EntityType type, string id) : this()
        {
            Type = type;
            Id = id;
        }

        /// <summary>
        /// Chains through the two-argument constructor, so Type and Id are set before Text.
        /// </summary>
        public Entity(EntityType type, string id, string text) : this(type, id)
        {
            Text = text;
        }
    }
}
