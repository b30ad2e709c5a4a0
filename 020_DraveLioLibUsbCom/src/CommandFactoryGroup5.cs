/*
 * Declares an empty group-5 command factory that has only a no-argument constructor and builds no
 * commands.
 */
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Resources;
using DraveLio.Interfaces.V1.Resources.Enums;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.LibUsbCom
{
    public class CommandFactoryGroup5
    {
        public CommandFactoryGroup5()
        {
        }
    }
}
