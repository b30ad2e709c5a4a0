using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.SRecordsUtils;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// A request to the CH17 built from its group, command, payload and packet id.
    /// </summary>
    public class HydroCH17Command : SRecordData
    {
        public HydroCH17Command(int packetId) : base(packetId)
        {
        }

        public HydroCH17Command(byte groupCmdId, byte commandId, string requestedJsonFormat, long packedId) : base(packedId)
        {
            GroupCmdID = groupCmdId;
            CommandID = commandId;
            PayLoad = requestedJsonFormat ?? "";
            CRC32 = new Crc32Calc().CalculateCrcCode(PayLoad);
            TransmitCommandFromHost = MainCommandFactory.GetCommand(groupCmdId, commandId, packedId, PayLoad);
        }

        public string PayLoad { get; } = "";

        /// <summary>
        /// A block of a snapshot image; the device takes longer to answer it.
        /// </summary>
        public bool IsSnapShotImageFile { get; set; }

        /// <summary>
        /// Set by a reply parser once it has stored what the reply carried.
        /// </summary>
        public bool IsCommandCorrectlyHandled { get; private set; }

        public void SetIsCommandCorrectlyHandled(bool isHandled)
        {
            IsCommandCorrectlyHandled = isHandled;
        }

        public IRecordCmd GetCommand(byte groupCmdId, byte commandId, string requestedJsonFormat, int packedId)
        {
            return new HydroCH17Command(groupCmdId, commandId, requestedJsonFormat, packedId);
        }

        public IRecordCmd GetExitCommand(int groupCmdId, int commandId, string requestedJsonFormat, int packedId)
        {
            return new HydroCH17Command((byte)groupCmdId, (byte)commandId, requestedJsonFormat, packedId);
        }
    }
}
