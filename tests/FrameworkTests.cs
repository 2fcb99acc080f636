using Obmeno.Fwk.Enumerates;
using Xunit;

namespace Obmeno.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void EnumLookupByDescription()
        {
            Assert.Equal(TextFilterModeType.Contains, "C".GetValue<TextFilterModeType>());
        }
    }
}
