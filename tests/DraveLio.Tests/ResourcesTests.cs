using System.Globalization;
using DraveLio.Core.Resources;
using Xunit;

namespace DraveLio.Tests
{
    public class ResourcesTests
    {
        // The start reads its splash text for the last used culture and the USB notice shows an icon.
        [Fact]
        public void StringAndIcon_AreReadFromTheEmbeddedResources()
        {
            Assert.Equal("AssemblysLaden", Resources.ResourceManager.GetString("strLoadingAssemblies", new CultureInfo("de-DE")));
            Assert.Equal(1, Resources.usb_comm_link_broken_48x48.Width);
        }
    }
}
