// Stand-in for Ninject.StandardKernel: holds the bindings, loads modules and activates
// services (singleton or a new instance per request; constructor arguments resolved from the
// bindings; concrete classes without a binding are bound to themselves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Syntax;

namespace Ninject
{
    public class StandardKernel
    {
        private readonly List<Binding> _bindings = new List<Binding>();
        private readonly List<INinjectModule> _modules = new List<INinjectModule>();

        public BindingSyntax<T> Bind<T>()
        {
            var binding = new Binding(typeof(T)) { Implementation = typeof(T) };
            lock (_bindings)
                _bindings.Add(binding);
            return new BindingSyntax<T>(binding);
        }

        public void Load(params INinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                lock (_modules)
                {
                    if (_modules.Any(m => m.Name == module.Name))
                        throw new NotSupportedException($"A module with the name '{module.Name}' has already been loaded.");
                    _modules.Add(module);
                }
                module.OnLoad(this);
            }
        }

        public T Get<T>(params IParameter[] parameters)
        {
            return (T)Resolve(typeof(T), null, parameters);
        }

        public T Get<T>(string name, params IParameter[] parameters)
        {
            return (T)Resolve(typeof(T), name, parameters);
        }

        /// <summary>
        /// Like Get, but gives null when no binding matches and the type cannot bind to itself.
        /// </summary>
        public T TryGet<T>(params IParameter[] parameters)
        {
            return CanResolve(typeof(T)) ? Get<T>(parameters) : default(T);
        }

        private object Resolve(Type service, string name, IParameter[] parameters)
        {
            Binding[] matches;
            lock (_bindings)
                matches = _bindings.Where(b => b.Service == service && (name == null || b.Name == name)).ToArray();

            if (matches.Length == 0)
            {
                if (name == null && IsSelfBindable(service))
                    return Activate(service, parameters);
                throw new ActivationException($"Error activating {service.Name}{(name == null ? "" : $" named '{name}'")}: no matching bindings are available, and the type is not self-bindable.");
            }
            if (matches.Length > 1)
                throw new ActivationException($"Error activating {service.Name}: more than one matching bindings are available.");

            var binding = matches[0];
            if (binding.HasConstant)
                return binding.Constant;

            var allParameters = binding.Parameters.Concat(parameters ?? new IParameter[0]).ToArray();
            if (!binding.IsSingleton)
                return Activate(binding.Implementation, allParameters);

            lock (binding)
            {
                if (binding.SingletonInstance == null)
                    binding.SingletonInstance = Activate(binding.Implementation, allParameters);
                return binding.SingletonInstance;
            }
        }

        private object Activate(Type type, IParameter[] parameters)
        {
            if (type.IsInterface || type.IsAbstract)
                throw new ActivationException($"Error activating {type.Name}: an interface or abstract class cannot be instantiated.");

            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var arguments = new List<object>();
                foreach (var parameter in constructor.GetParameters())
                {
                    var argument = parameters.OfType<ConstructorArgument>().FirstOrDefault(a => a.Matches(parameter));
                    if (argument != null)
                        arguments.Add(argument.GetValue());
                    else if (CanResolve(parameter.ParameterType))
                        arguments.Add(Resolve(parameter.ParameterType, null, new IParameter[0]));
                    else if (parameter.HasDefaultValue)
                        arguments.Add(parameter.DefaultValue);
                    else
                        break;
                }
                if (arguments.Count < constructor.GetParameters().Length)
                    continue;
                try
                {
                    return constructor.Invoke(arguments.ToArray());
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            throw new ActivationException($"Error activating {type.Name}: no constructor can be satisfied.");
        }

        private bool CanResolve(Type type)
        {
            lock (_bindings)
                if (_bindings.Any(b => b.Service == type))
                    return true;
            return IsSelfBindable(type);
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                   && type != typeof(string) && type.GetConstructors().Length > 0;
        }
    }
}
