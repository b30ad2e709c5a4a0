using DraveLio.Interfaces.V1.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    public class Crc32CalcTests
    {
        // A device reply's CRC field is the CRC-32 (polynomial 0xEDB88320) of its payload text.
        [Fact]
        public void CalculateCrcCode_GivesTheStandardCrc32OfThePayload()
        {
            Assert.Equal(0xCBF43926u, new Crc32Calc().CalculateCrcCode("123456789"));
            Assert.Equal(0u, new Crc32Calc().CalculateCrcCode(""));
        }
    }
}
