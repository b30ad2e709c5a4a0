/*
 * Groups stored device state: the device used for the current solution, the selected device and
 * the recently connected devices, each nullable.
 */
using DraveLio.Model;
using DraveLio.Model.Devices;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraveLio.Repository.V1
{
    public class GsBrarerixDevices
    {

        public AGsBrarerixDevice? CurrentDeviceUsedForSolution { get; set; }

        public AGsBrarerixDevice? CurrentSelectedDeviceItem { get; set; }

        public List<AGsBrarerixDevice>? RecentlyConnectedDevices { get; set; }


    }
}
