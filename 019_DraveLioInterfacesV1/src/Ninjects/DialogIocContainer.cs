/*
 * A single process-wide Ninject kernel, built by the static constructor and reached through
 * Instance; the private constructor blocks other instances. Resolve forwards to Get, by binding
 * name when a non-empty string is given.
 */
using Ninject;

namespace DraveLio.Interfaces.V1.Ninjects
{
    public sealed class DialogIocContainer : StandardKernel
    {
        static DialogIocContainer()
        {
            m_instance = new DialogIocContainer();
        }

        DialogIocContainer()
        {
        }

        public static DialogIocContainer Instance => m_instance;

        public T Resolve<T>(string parameter = null)
        {
            // Null and empty both mean an unnamed request.
            if (string.IsNullOrEmpty(parameter)) return Get<T>();
            return Get<T>(parameter);
        }

        public T Resolve<T>(params Ninject.Parameters.IParameter[] parameters)
        {
            return Get<T>(parameters);
        }

        public void LoadModule<TModule>() where TModule : Ninject.Modules.INinjectModule, new()
        {
            Load<TModule>();
        }

        #region Static File Fields

        private static DialogIocContainer m_instance;

        #endregion
    }
}
