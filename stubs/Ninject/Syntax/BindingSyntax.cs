// Stand-in for Ninject's fluent binding syntax (To, ToConstant, InSingletonScope, Named,
// WithConstructorArgument).
using System;
using Ninject.Parameters;

namespace Ninject.Syntax
{
    public sealed class BindingSyntax<T>
    {
        private readonly Binding _binding;

        internal BindingSyntax(Binding binding)
        {
            _binding = binding;
        }

        public BindingSyntax<T> To<TImplementation>() where TImplementation : T
        {
            _binding.Implementation = typeof(TImplementation);
            return this;
        }

        public BindingSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T
        {
            _binding.HasConstant = true;
            _binding.Constant = value;
            return this;
        }

        public BindingSyntax<T> InSingletonScope()
        {
            _binding.IsSingleton = true;
            return this;
        }

        public BindingSyntax<T> Named(string name)
        {
            _binding.Name = name;
            return this;
        }

        public BindingSyntax<T> WithConstructorArgument(Type type, object value)
        {
            _binding.Parameters.Add(new ConstructorArgument(type, value));
            return this;
        }
    }
}
