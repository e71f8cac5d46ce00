namespace AgentClient.Tests.Core.Acd
{
    using System.Windows.Forms;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Enums;
    using AgentClient.Core.KeyControl;
    using Xunit;

    public class ShortCutTests
    {
        [Fact]
        public void ModifiersOfAShortCutBecomeWinFormsModifiers()
        {
            var shortCut = new ShortCutInfo(Keys.F5, ShortCutFunction.AcdReady, HotKeyModifiers.Control | HotKeyModifiers.Shift);

            Assert.Equal(Keys.Control | Keys.Shift, shortCut.KeyModifiers);
        }

        [Fact]
        public void PressedShortCutRunsItsHandlerOnlyWithItsModifiers()
        {
            var keyController = new KeyController();
            int calls = 0;
            keyController.AddKeyPressedHandler(Keys.F1, Keys.Control, delegate { calls++; });

            var plain = new KeyEventArgs(Keys.F1);
            keyController.HandleKeyEvent(plain);
            var withControl = new KeyEventArgs(Keys.F1 | Keys.Control);
            keyController.HandleKeyEvent(withControl);

            Assert.Equal(1, calls);
            Assert.False(plain.Handled);
            Assert.True(withControl.Handled);
        }

        [Fact]
        public void HotKeysRestWhileDisabled()
        {
            var keyController = new KeyController();
            int calls = 0;
            keyController.AddHotKeyPressedHandler(Keys.F9, HotKeyModifiers.Alt, delegate { calls++; });

            keyController.EnableHotKeys = false;
            keyController.HandleKeyEvent(new KeyEventArgs(Keys.F9 | Keys.Alt));
            keyController.EnableHotKeys = true;
            keyController.HandleKeyEvent(new KeyEventArgs(Keys.F9 | Keys.Alt));

            Assert.Equal(1, calls);
        }
    }
}
