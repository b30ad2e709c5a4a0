using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Contract resolver for the converters that pick a concrete subclass of an abstract base: the
    /// concrete subclasses get no converter, so the converter declared on the base is not applied
    /// again while the chosen subclass is read.
    /// </summary>
    public class BaseSpecifiedConcreteClassConverter : DefaultContractResolver
    {
        private readonly Type m_baseType;

        public BaseSpecifiedConcreteClassConverter(Type baseType)
        {
            m_baseType = baseType;
        }

        protected override JsonConverter ResolveContractConverter(Type objectType)
        {
            if (m_baseType.IsAssignableFrom(objectType) && !objectType.IsAbstract)
            {
                return null;
            }
            return base.ResolveContractConverter(objectType);
        }
    }
}
