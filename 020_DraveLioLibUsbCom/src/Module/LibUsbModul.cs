/*
 * A Ninject module whose Load registers no bindings, so loading it adds nothing.
 */
using DraveLio.Interfaces.V1;
using LibUsbDotNet;
using Ninject.Modules;

namespace DraveLio.LibUsbCom.Module
{
    internal class LibUsbModul : NinjectModule
    {
        public override void Load()
        {
            
        }
    }
}
