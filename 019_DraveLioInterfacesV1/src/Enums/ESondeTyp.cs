using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Sondetyp for more Resources
    /// </summary>
    [DataContractAttribute()]
    public enum ESondeTyp
    {

        /// <summary>
        /// no sensor
        /// </summary>
        [EnumMember(Value = "NoSensor")]
        NoSensor = 0x0,

        /// <summary>
        /// temperature and Rh on wood
        /// </summary>
        [EnumMember(Value = "TF_STICK")]
        TF_STICK = 0x1,

        /// <summary>
        /// temperature and Rh on lumber
        /// </summary>
        [EnumMember(Value = "B_55")]
        B_55 = 0x02,

        /// <summary>
        /// Resistanz on wood
        /// </summary>
        [EnumMember(Value = "RES_WOOD")]
        RES_WOOD = 0x03,

        /// <summary>
        /// Resistanz on structure 
        /// </summary>
        [EnumMember(Value = "RES_STRUCT")]
        RES_STRUCT = 0x04,


        /// <summary>
        /// Rh(Relativ humidity) and Temperature room
        /// </summary>
        [EnumMember(Value = "RHT")]
        RHT = 0x05,

        /// <summary>
        /// ir infrared 
        /// </summary>
        [EnumMember(Value = "TF_IR_BL")]
        TF_IR_BL = 0x06,

        /// <summary>
        /// Reserved
        /// </summary>
        [EnumMember(Value = "PT100")]
        PT100 = 0x07,

        /// <summary>
        /// Reserved
        /// </summary>
        [EnumMember(Value = "K_TYPE")]
        K_TYPE = 0x08,

        /// <summary>
        /// Reserved
        /// </summary>
        [EnumMember(Value = "AIRFLOW")]
        AIRFLOW = 0x09,

        /// <summary>
        /// Reserved
        /// </summary>
        [EnumMember(Value = "PRESSURE")]
        PRESSURE = 0x0A,

        /// <summary>
        /// IR-4-0-Sensor <IR-TF>
        /// </summary>
        [EnumMember(Value = "IR_40")]
        IR_40 = 0x0B,

        /// <summary>
        /// Resinanz Fedler Test zweck
        /// </summary>
        [EnumMember(Value = "RFT")]
        RFT = 0x0C,

        /// <summary>
        /// MelexisIR  <IR-BL>
        /// </summary>
        [EnumMember(Value = "MelexisIR")]
        MelexisIR = 0x0D,

        /// <summary>
        /// Codes are explicit and run without gaps from 0x00 to 0x10; reordering members changes
        /// nothing, while changing a number changes which sensor a stored or received code maps to.
        /// </summary>
        [EnumMember(Value = "SHT")]
        SHT = 0x0E,

        /// <summary>
        /// to detect IR-4-0-SENSOR on IR-Blitz Device 
        /// why BL-TF-IR-Blitz Device only can detect this sonde type,not wie B-2 or H-42
        /// </summary>
        [EnumMember(Value = "IR_40_BL_TF_IR_BL")]
        IR_40_BL_TF_IR_BL = 0x0F,

        /// <summary>
        /// Highest code, 0x10 (16). Each EnumMember Value equals its member name, so renaming a
        /// member changes the serialized string unless the Value is kept. A larger integer casts to
        /// an undefined ESondeTyp without error.
        /// </summary>
        [EnumMember(Value = "TEMPERATURE_COMPENSATION")]
        TEMPERATURE_COMPENSATION = 0x10,


        /// <summary>
        /// No sensor type recognised (never a device code)
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = -1,
        // other names of the members above
        KeinTyp = NoSensor,
        NoType = NoSensor,
        TFStick = TF_STICK,
        RFTRHTTFSTICK = TF_STICK,
        B55 = B_55,
        IRSonde = B_55,
        Holzfeuchte = RES_WOOD,
        HolzHFMois = RES_WOOD,
        RESISTANCE_WOOD = RES_WOOD,
        LUFT = RES_WOOD,
        Bauschutt = RES_STRUCT,
        BauHFMoist = RES_STRUCT,
        RESISTANCE_STRUCT = RES_STRUCT,
        B50 = RES_STRUCT,
        RHT37BL = RHT,
        TFIRBLLuftTemp = TF_IR_BL,
        TFIRBL = TF_IR_BL,
        K_TYP = K_TYPE,
        KTyp = K_TYPE,
        AirFlow = AIRFLOW,
        AIR_FLOW = AIRFLOW,
        Pressure = PRESSURE,
        IR40 = IR_40,
        RFT28BL = RFT,
        MELEXISIR = MelexisIR,
        MELEXIS_IR_SENS = MelexisIR,
        HOBO_IR = IR_40_BL_TF_IR_BL,
        Tempcompensation = TEMPERATURE_COMPENSATION,
    }
}
