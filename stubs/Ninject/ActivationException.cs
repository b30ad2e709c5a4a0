// Stand-in for Ninject.ActivationException: raised when a request cannot be resolved.
using System;

namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message)
        {
        }
    }
}
