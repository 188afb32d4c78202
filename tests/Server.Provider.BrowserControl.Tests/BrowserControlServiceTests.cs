using Moq;
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Provider.BrowserControl;
using Server.Provider.BrowserControl.Interfaces;
using Xunit;

namespace Server.Provider.BrowserControl.Tests
{
    public class BrowserControlServiceTests
    {
        [Fact]
        public void ClosingASourceDisposesItsBrowserControlWhetherItWasShownOrNot()
        {
            var shownControl = new Mock<INordeviaBrowserControl>();
            var bufferControl = new Mock<INordeviaBrowserControl>();
            var factory = new Mock<IBrowserControlFactory>();
            factory.SetupSequence(f => f.Create(BrowserControlType.PDF)).Returns(shownControl.Object).Returns(bufferControl.Object);
            var service = new BrowserControlService(factory.Object, null, null, null, null, null, null, null);
            var shown = new Mock<ISourceInstance>().Object;
            var buffer = new Mock<ISourceInstance>().Object;

            service.PreallocateBrowserControlForSourceInstance(shown, BrowserControlType.PDF);
            service.PreallocateBrowserControlForSourceInstance(buffer, BrowserControlType.PDF);
            Assert.Same(shownControl.Object, service.GetBrowserControlForSourceInstance(shown));

            service.HandleBrowserControlDisposalForSourceInstance(shown);
            service.HandleBrowserControlDisposalForSourceInstance(buffer);
            service.HandleBrowserControlDisposalForSourceInstance(buffer);

            shownControl.Verify(c => c.Dispose(), Times.Once);
            bufferControl.Verify(c => c.Dispose(), Times.Once);
        }
    }
}
