using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AgentClient.Core.Enums;

namespace AgentClient.Core.KeyControl
{
    /// <summary>
    /// Runs the handler registered for a pressed key with its modifiers. Hot keys are meant to work
    /// across applications; they fire only while EnableHotKeys is set.
    /// </summary>
    public class KeyController
    {
        private readonly Dictionary<Keys, EventHandler> keyHandlers = new Dictionary<Keys, EventHandler>();
        private readonly Dictionary<Keys, EventHandler> hotKeyHandlers = new Dictionary<Keys, EventHandler>();

        public bool EnableHotKeys { get; set; } = true;

        public void AddKeyPressedHandler(Keys key, Keys modifiers, EventHandler handler)
        {
            keyHandlers[key | modifiers] = handler;
        }

        public void AddHotKeyPressedHandler(Keys key, HotKeyModifiers modifiers, EventHandler handler)
        {
            Keys keyData = key;
            if ((modifiers & HotKeyModifiers.Alt) != 0) keyData |= Keys.Alt;
            if ((modifiers & HotKeyModifiers.Control) != 0) keyData |= Keys.Control;
            if ((modifiers & HotKeyModifiers.Shift) != 0) keyData |= Keys.Shift;
            hotKeyHandlers[keyData] = handler;
        }

        public void RemoveAllHandler()
        {
            keyHandlers.Clear();
            hotKeyHandlers.Clear();
        }

        public void HandleKeyEvent(KeyEventArgs args)
        {
            EventHandler handler;
            if (!keyHandlers.TryGetValue(args.KeyData, out handler)
                && !(EnableHotKeys && hotKeyHandlers.TryGetValue(args.KeyData, out handler))) return;
            args.Handled = true;
            handler(this, EventArgs.Empty);
        }
    }
}
