/*
 * Checks that the landing page's second item and the About entry each open an external link, which
 * the run's output reports on an opened line.
 */
using Xunit;

namespace teacher.Tests
{
    public class LinksTests
    {
        [Fact]
        public void AboutOpensTheContactAddressAndTheExampleLabelItsPage()
        {
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "tap 2", "menu", "tap О приложении");
                Assert.Contains("-- opened: https://www.app.example/sample --", App.After(output, "tap 2"));
                Assert.Contains("-- opened: mailto:support@learning-app.example?", App.After(output, "tap О приложении"));
            }
        }
    }
}
