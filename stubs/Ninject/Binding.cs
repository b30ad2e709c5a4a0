// Stand-in for Ninject's binding: what a service is bound to, in which scope and under which
// name, and the constructor arguments it passes.
using System;
using System.Collections.Generic;
using Ninject.Parameters;

namespace Ninject
{
    internal sealed class Binding
    {
        internal Binding(Type service)
        {
            Service = service;
        }

        internal Type Service { get; }

        internal Type Implementation { get; set; }

        internal bool HasConstant { get; set; }

        internal object Constant { get; set; }

        internal bool IsSingleton { get; set; }

        internal object SingletonInstance { get; set; }

        internal string Name { get; set; }

        internal List<IParameter> Parameters { get; } = new List<IParameter>();
    }
}
