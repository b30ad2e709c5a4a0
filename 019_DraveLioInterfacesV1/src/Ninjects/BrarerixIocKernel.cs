using Ninject;
using Ninject.Modules;
using Ninject.Parameters;

namespace DraveLio.Interfaces.V1.Ninjects
{
    /// <summary>
    /// Application IOC Container
    /// </summary>
    public sealed class BrarerixIocKernel: StandardKernel
    {
        /// <summary>
        /// Builds the single kernel once, before Instance is first read. The constructor is
        /// private, so no other instance can be created.
        /// </summary>
        static BrarerixIocKernel() {
            _instance = new BrarerixIocKernel();
        }
        #region Singleton Implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="BrarerixIocKernel" /> class
        /// "Instance" is empowered for automatic service resolution
        /// </summary>
        BrarerixIocKernel()
        {
            
        }

        static BrarerixIocKernel _instance;

        /// <summary>
        /// Instance singleton
        /// </summary>
        public static BrarerixIocKernel Instance
        {
            get { return _instance; }
        }

        #endregion
        /// <summary>
        /// Loads the ninject module into the kernel
        /// </summary>
        /// <typeparam name="TModule">The module to load</typeparam>
        public void LoadModule<TModule>() where TModule : INinjectModule, new() 
        {            
             // TModule is created with its parameterless constructor, and its bindings are added
             // to this kernel.
             Ninject.ModuleLoadExtensions.Load<TModule>(this);
        }


        /// <summary>
        ///IntiResolve IOC container by injected behavior code
        /// </summary>
        /// <typeparam name="T"></typeparam>
        ///<param name="parameter"></param>
        /// <returns>concreat typed object</returns>
        public T Resolve<T>(string parameter=null)
        {
            // Null or empty selects the unnamed binding; any other value selects the binding
            // registered under that name.
            if (string.IsNullOrEmpty(parameter)) return this.Get<T>();
            return this.Get<T>(parameter);
        }

        /// <summary>
        /// Resolve IOC container with custom parameters
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameters">custom params</param>
        /// <returns></returns>
        public T Resolve<T>(params IParameter[] parameters)
        {
            // The parameters apply to this one activation only.
            return this.Get<T>(parameters);
        }
    }
}
