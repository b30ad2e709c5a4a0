// Stand-in for Ninject.Parameters.ConstructorArgument: a constructor argument matched by
// parameter name, or by parameter type when built from a type.
using System;

namespace Ninject.Parameters
{
    public class ConstructorArgument : IParameter
    {
        private readonly object _value;

        public ConstructorArgument(string name, object value)
        {
            Name = name;
            _value = value;
        }

        public ConstructorArgument(Type type, object value)
        {
            ParameterType = type;
            _value = value;
        }

        public string Name { get; }

        public Type ParameterType { get; }

        public object GetValue() => _value;

        internal bool Matches(System.Reflection.ParameterInfo parameter)
        {
            return ParameterType != null
                ? ParameterType == parameter.ParameterType
                : string.Equals(Name, parameter.Name, StringComparison.Ordinal);
        }
    }
}
