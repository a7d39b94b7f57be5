/*
 * Checks that the shared back end serves Default.aspx with form1 and the client's .xap package.
 */
namespace PagingIPagedCollectionView.Tests
{
    using Xunit;

    [Collection("BackEnd")]
    public class DefaultPageTests
    {
        [Fact]
        public void DefaultAspxHostsTheClient()
        {
            string page = BackEnd.Get("Default.aspx");

            Assert.Contains("id=\"form1\"", page);
            Assert.Contains("ClientBin/PagingIPagedCollectionView.xap", page);
        }
    }
}
