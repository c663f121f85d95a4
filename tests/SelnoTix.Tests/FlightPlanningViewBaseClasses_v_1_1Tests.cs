/*
 * Checks that ribbon group captions are read from the assembly's embedded string resources with
 * their stored text.
 */
using SelnoTix.FlightPlanningViewBaseClasses;
using Xunit;

namespace SelnoTix.Tests
{
    public class FlightPlanningViewBaseClassesTests
    {
        [Fact]
        public void RibbonStringsComeFromTheEmbeddedResources()
        {
            Assert.Equal("Analyse", RibbonStringResources.Ribbon_DispatchPage_AttachGroup);
            Assert.Equal("ATC", RibbonStringResources.Ribbon_DispatchPage_ICAOGroup);
        }
    }
}
