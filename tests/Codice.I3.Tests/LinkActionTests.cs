using System;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class LinkActionTests
    {
        delegate string Join(string a, int b);

        [Fact]
        public void ActionsAreKeptByKeyAndRunWithTheirParameters()
        {
            I3ExtendedLabelActions actions = new I3ExtendedLabelActions();
            actions.AddAction("open", new LinkLabelAction(new Join((a, b) => a + b), "page", 2));
            actions.AddAction("close", new LinkLabelAction(new Join((a, b) => "closed"), "x", 0));

            Assert.Equal("page2", actions.GetAction("open").ExecuteAction());
            Assert.Null(actions.GetAction("missing"));
            Assert.Equal(new object[] { "open", "close" }, actions.KeysSorted);

            actions.AddAction("open", new LinkLabelAction(new Join((a, b) => a + "!"), "again", 0));
            Assert.Equal("again!", actions.GetAction("open").ExecuteAction());
            Assert.Equal(new object[] { "open", "close" }, actions.KeysSorted);
        }

        [Fact]
        public void NullDelegateOrParametersAreRefused()
        {
            Exception noAction = Assert.ThrowsAny<Exception>(() => new LinkLabelAction(null, 1));
            Assert.Equal("Action delegate cannot be null", noAction.Message);

            Exception noParameters = Assert.ThrowsAny<Exception>(
                () => new LinkLabelAction(new Join((a, b) => a), (object[])null));
            Assert.Equal("Parameters cannot be null", noParameters.Message);
        }
    }
}
