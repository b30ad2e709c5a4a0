using System.Collections.Generic;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// The ids of a request a reply was handled for (group, packet, command), with the device
    /// paths the reply produced. Equal ids mean the same request, so a repeated reply is seen.
    /// </summary>
    public class RequestCmd
    {
        public byte GroupId { get; set; }

        public long PacketID { get; set; }

        public int CommandId { get; set; }

        public List<string> Description { get; } = new List<string>();

        public override bool Equals(object obj)
        {
            return obj is RequestCmd other && GroupId == other.GroupId && PacketID == other.PacketID && CommandId == other.CommandId;
        }

        public override int GetHashCode()
        {
            return (GroupId * 397 ^ CommandId) * 397 ^ PacketID.GetHashCode();
        }
    }
}
