using System;

namespace DraveLio.Interfaces.V1.Resources
{
    /// <summary>
    /// Names the USB command (group and command id) that a command factory method builds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ComUSBCommandInfoAttribute : Attribute
    {
        public int GroupId { get; set; }

        public int CommandId { get; set; }

        public string CommandName { get; set; }
    }
}
