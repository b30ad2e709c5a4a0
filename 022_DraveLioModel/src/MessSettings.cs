using DraveLio.Interfaces.V1.Model;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// MessSettings
    //Bei der Deserialisierung von XML werden alle nicht vorhandenen Elemente auf die Standardeinstellungen eingestellt. Das ist besonders dann praktisch, wenn ein Projekt bereits andere Settings enthält.
    //Subklassen MUESSEN IMMER am Ende des Serialisierungstags deceleriert werden im Gegensatz zu DataMember Tags.
    /// </summary>
    [DataContract(Name = "MessSettings")]
    public class MessSettings : AMessSettings, ICloneable
    {
        /// <summary>
        /// Clone to new instance.
        /// </summary>
        public object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// Tiefes Clonen der Instanz
        /// </summary>
        private MessSettings DeepClone(MessSettings messsettings)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(MessSettings));

            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, messsettings);

            stream.Position = 0;
            return (MessSettings)ser.ReadObject(stream);
        }
    }
}
