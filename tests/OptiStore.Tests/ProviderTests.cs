using Xunit;

namespace OptiStore.Tests
{
    public class ProviderTests
    {
        [Fact]
        public void Provider_StartsWithTheBuiltInSupplierDetails()
        {
            Provider provider = new Provider();
            Assert.False(string.IsNullOrEmpty(provider.Supplier));
        }
    }
}
