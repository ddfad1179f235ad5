using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class KeyManagerTests
    {
        static ShortKeyOperationType Operation(IKeyManager manager, Keys key)
        {
            return manager.GetShortKeyOperation(new KeyEventArgs(key));
        }

        [Fact]
        public void FactoryGivesTheWindowsManagerOffMacOS()
        {
            IKeyManager manager = KeyManagerFactory.Get();

            Assert.IsType<WindowsKeyManager>(manager);
            Assert.Same(manager, KeyManagerFactory.Get());
            Assert.Equal(ShortKeyOperationType.LineHome, Operation(manager, Keys.Home));
            Assert.Equal(ShortKeyOperationType.PageDown, Operation(manager, Keys.PageDown));
            Assert.Equal(ShortKeyOperationType.Refresh, Operation(manager, Keys.F5));
            // without Control pressed, C is just a letter
            Assert.Equal(ShortKeyOperationType.None, Operation(manager, Keys.C));
        }

        [Fact]
        public void ManagersTellContextMenuAndMultiSelectRules()
        {
            IKeyManager windows = new WindowsKeyManager();
            IKeyManager mac = new MacKeyManager();
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0);
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

            Assert.True(windows.IsContextMenuRequested(right));
            Assert.False(windows.IsContextMenuRequested(left));
            Assert.False(windows.NeedShowContextMenuManually(right));
            Assert.False(windows.IsMultiSelectSelectiveAllowed);
            Assert.False(windows.IsMultiSelectRangeAllowed);

            Assert.True(mac.IsContextMenuRequested(right));
            Assert.False(mac.IsContextMenuRequested(left));
            Assert.False(mac.IsMultiSelectSelectiveAllowed);
            Assert.Equal(ShortKeyOperationType.None, Operation(mac, Keys.A));
            Assert.Equal(ShortKeyOperationType.Home, Operation(mac, Keys.Home));
        }
    }
}
