/*
 * Carries the measurement data of one sensor: lists of timestamps and float values, the material
 * as an int and as a string, and optional additional values with a CompensationWert type.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System;
using System.Collections.Generic;

namespace DraveLio.Messdaten.Repository.Models
{
    public class SensorData
    {
        public ASensor SensorUsed { get; set; }
        public List<DateTime> DateTime { get; set; }
        public List<float> MessDaten { get; set; }
        public int MaterialId { get; set; }
        public string JsonMatId { get; set; }
        public bool HasAdditionalSettings { get; set; }
        public List<float> DatenAdditional { get; set; }
        public CompensationWert AddSettingType { get; set; }
    }


}
