/*
 * Pairs a material id with a charge GUID string and gives the pair value equality and a matching
 * hash, so equal pairs collide in hashed collections.
 */
namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class BatchItemKey
    {
        public int MaterialId { get; set; }

        public string ChargeGuid { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is BatchItemKey otherObject))
            {
                return false;
            }

            // Equals is called on this key's ChargeGuid, so that value must be non-null here. The
            // hash code, by contrast, maps a null ChargeGuid to 0.
            return this.MaterialId == otherObject.MaterialId &&
                   this.ChargeGuid.Equals(otherObject.ChargeGuid);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiply wrap on overflow. Example: MaterialId 2 gives 794,
                // which is XORed with the GUID string's hash.
                return (this.MaterialId * 397) ^ (this.ChargeGuid != null ? this.ChargeGuid.GetHashCode() : 0);
            }
        }
    }
}
