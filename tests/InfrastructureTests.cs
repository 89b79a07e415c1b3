/*
 * Checks MEF view exports. A view exported both by contract name and with ViewExport region
 * metadata can be found by its region. AppContext.DisplayView resolves it by name, passes it to
 * ShowView and reports the name to its callback.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using talnenia.Infrastructure;
using Xunit;
using AppContext = talnenia.Infrastructure.AppContext;

namespace talnenia.Tests
{
    // As the SM settings view is exported: to its region, and by name.
    [Export("TestRegionView")]
    [ViewExport(RegionName = "SS_Settings")]
    public class TestRegionView
    {
    }

    public class InfrastructureTests
    {
        [Fact]
        public void ViewExports_CarryTheirRegionAndDisplayViewShowsThemByName()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(TestRegionView).Assembly));

            // Single fails unless exactly one export in the test assembly carries the SS_Settings
            // region.
            var registration = container.GetExports<object, IViewRegionRegistration>().Single(e => e.Metadata.RegionName == "SS_Settings");
            Assert.IsType<TestRegionView>(registration.Value);

            object shown = null;
            string navigated = null;
            // AppContext's container and ShowView are static, so setting them here affects
            // anything else that uses AppContext.
            AppContext.Container = container;
            AppContext.ShowView = (view, isBack) => shown = view;
            AppContext.DisplayView("TestRegionView", name => navigated = name);
            Assert.IsType<TestRegionView>(shown);
            Assert.Equal("TestRegionView", navigated);
        }
    }
}
