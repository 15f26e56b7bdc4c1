using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// Lets the binary and SOAP formatters rebuild only the types that the program's files hold:
    /// the program's own types, plain values, and the collections of mscorlib. Any other type
    /// in a file, such as a delegate, stops the reading with a SerializationException.
    /// </summary>
    public class KnownTypesBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsKnown(type))
                throw new SerializationException("The type " + typeName + " is not read from this file.");
            return type;
        }

        private static bool IsKnown(Type type)
        {
            if (type.HasElementType)
                return IsKnown(type.GetElementType());
            if (type.IsConstructedGenericType)
                return IsKnown(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsKnown);
            return type.Assembly.GetName().Name.StartsWith("Lormezo", StringComparison.OrdinalIgnoreCase)
                || type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Color)
                || (type.Assembly == typeof(object).Assembly && (type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic"));
        }
    }
}
