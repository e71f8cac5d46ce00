/*
 * Maps configured keyboard shortcuts to agent actions and keeps that mapping in step with the
 * customer configuration. GetKeyHandler turns each ShortCutInfo into a handler. That handler
 * either calls the shared StateController or raises one of the public events for the UI. It is
 * then registered with the owned KeyController as a hotkey or as a plain key. On every
 * configuration change all handlers are dropped and rebuilt, starting with a built-in F1 entry for
 * the key overview. Key events from the UI reach the handlers through HandleKeyEvent.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.KeyControl;
using AgentClient.CrossCutting.Logger;
using ConfigController = AgentClient.Core.Acd.ConfigData.ConfigController;

namespace AgentClient.Core.Acd
{
    public class AcdKeyPressedController : IDisposable
    {
        /// <summary>
        /// Created in the constructor and owned by this instance; every registration goes through
        /// it, and Dispose clears it.
        /// </summary>
        private readonly KeyController keyController;
        private readonly ConfigController configController;
        private readonly StateController stateController;

        public event EventHandler DialMarkedText;
        public event EventHandler Dial;
        public event EventHandler ShowPhonebook;
        public event EventHandler ShowRedialList;
        public event EventHandler ShowCallList;
        public event EventHandler PopUpClient;
        public event EventHandler ShowPickList;
        public event EventHandler ShowKeyOverview;
        public event EventHandler MiniMaxiViewSwitch;

        public AcdKeyPressedController(ConfigController configController, StateController stateController) {
            this.configController = configController;
            this.stateController = stateController;

            keyController = new KeyController();
            RegisterKeyPressedHandler(configController.ShortCuts);

            // Dispose removes this subscription again; until then, every configuration change
            // rebuilds the handlers.
            configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
            // Running the change handler now clears the handlers registered just above and
            // rebuilds them with the F1 entry first, so the starting set equals what every later
            // configuration change produces.
            HandleCustomerConfigDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs Dispose when the object is collected without an explicit call; a second run only
        /// clears handlers again, and in C# removing an event handler that is no longer subscribed
        /// has no effect.
        /// </summary>
        ~AcdKeyPressedController()
        {
            Dispose();
        }

        /// <summary>
        /// Write-only switch passed straight to the key controller; with no getter, the current
        /// state cannot be read here.
        /// </summary>
        public bool EnableHotkeys
        {
            set
            {
                if (keyController != null)
                {
                    Logger.InfoM("value = " + value);
                    keyController.EnableHotKeys = value;
                }
            }
        }

        /// <summary>
        /// Hands UI key events to the key controller, which holds every handler registered by this
        /// class.
        /// </summary>
        public void HandleKeyEvent(object sender, KeyEventArgs args)
        {
            keyController.HandleKeyEvent(args);
        }

        /// <summary>
        /// Removing all handlers first stops shortcuts dropped from the configuration from firing,
        /// and keeps a shortcut present before and after the change from being added twice.
        /// </summary>
        private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
        {
            Logger.Debug("AcdKeyPressedController.HandleShortCutsChanged");
            if (keyController != null) keyController.RemoveAllHandler();
            // The F1 overview entry is added before the configured shortcuts and does not depend
            // on the configuration.
            RegisterKeyPressedHandler(new ShortCutInfo(Keys.F1, ShortCutFunction.ShowFunctions, HotKeyModifiers.Control, false));
            RegisterKeyPressedHandler(configController.ShortCuts);
        }

        private void RegisterKeyPressedHandler(System.Collections.Generic.IEnumerable<ShortCutInfo> shortCuts)
        {
            // A null list registers nothing, so a rebuild then leaves only the F1 entry.
            if (shortCuts == null) return;
            foreach (ShortCutInfo shortCut in shortCuts) RegisterKeyPressedHandler(shortCut);
        }

        private void RegisterKeyPressedHandler(ShortCutInfo shortCut)
        {
           Logger.Debug("AcdKeyPressedController.RegisterKeyPressedHandler {0}", shortCut);
            if (shortCut == null) return;
            // Functions with no mapping yield null and are skipped, so such a shortcut is logged
            // but never registered.
            EventHandler keyHandler = GetKeyHandler(shortCut.Function, shortCut.AdditionalFeatureId);
            if (keyHandler == null) return;

            // The HotKey flag picks both the registration method and the modifier property:
            // HotKeyModifiers for hotkeys, KeyModifiers for plain keys.
            if (shortCut.HotKey) keyController.AddHotKeyPressedHandler(shortCut.Key, shortCut.HotKeyModifiers, keyHandler);
            else keyController.AddKeyPressedHandler(shortCut.Key, shortCut.KeyModifiers, keyHandler);
        }

        /// <summary>
        /// State actions call the shared StateController when the key fires, UI actions raise the
        /// matching public event, and any function not listed returns null.
        /// </summary>
        private EventHandler GetKeyHandler(ShortCutFunction function, int additionalFeatureId)
        {
            switch (function)
            {
                case ShortCutFunction.ShowFunctions:
                    return (sender, args) => InvokeShowKeyOverview();

                case ShortCutFunction.AcdReady:
                    return (a, e) => stateController.SetReady(true);

                case ShortCutFunction.AcdBreak:
                    return (a, e) => stateController.SetKeyPressPause();

                case ShortCutFunction.AcdAddRework:
                    return (a, e) => stateController.AddWrapUpTime(true);

                case ShortCutFunction.AcdPutOnhold:
                    return (a, e) => stateController.PutOnHold(true);

                case ShortCutFunction.AcdBack:
                    return (a, e) => stateController.Back(true);

                case ShortCutFunction.AcdMute:
                    return (a, e) => stateController.ToggleMuteState();

                case ShortCutFunction.AcdHangup:
                    return (a, e) => stateController.HangUp(true);

                case ShortCutFunction.AcdLogOut:
                    return (a, e) => stateController.LogoutAcd(true);

                case ShortCutFunction.AcdCallMarkedText:
                    return (sender, args) => InvokeDialMarkedText();

                case ShortCutFunction.AcdDial:
                    return (sender, args) => InvokeDial();

                case ShortCutFunction.AcdPhonebook:
                    return (sender, args) => InvokeShowPhonebook();

                case ShortCutFunction.AcdRedialList:
                    return (sender, args) => InvokeShowRedialList();

                case ShortCutFunction.AcdCallList:
                    return (sender, args) => InvokeShowCallList();

                case ShortCutFunction.AcdPopUpClient:
                    return (sender, args) => InvokePopUpClient();

                case ShortCutFunction.AcdPickCall:
                    return (sender, args) => InvokeShowPickList();

                case ShortCutFunction.MiniMaxiView:
                    return (sender, args) => InvokeMiniMaxiViewSwitch();

                case ShortCutFunction.AcceptCallTapi:
                    return (a, e) => stateController.AnswerCall();
                case ShortCutFunction.SetCallReason:
                    // Each SetCallReason shortcut captures its own additionalFeatureId, so several
                    // such shortcuts can set different call reasons.
                    return (a, e) => stateController.SetCallReason(additionalFeatureId);
            }

            return null;
        }

        /// <summary>
        /// These Invoke methods are public, so the UI can trigger the same actions as the
        /// shortcuts; with no subscriber they do nothing.
        /// </summary>
        public void InvokeDialMarkedText()
        {
            Logger.Trace("InvokeDialMarkedText");
            if (DialMarkedText != null) DialMarkedText(this, EventArgs.Empty);
        }

        public void InvokeDial()
        {
            if (Dial != null) Dial(this, EventArgs.Empty);
        }

        public void InvokeShowPhonebook()
        {
            if (ShowPhonebook != null) ShowPhonebook(this, EventArgs.Empty);
        }

        public void InvokeShowRedialList()
        {
            if (ShowRedialList != null) ShowRedialList(this, EventArgs.Empty);
        }

        public void InvokeShowCallList()
        {
            if (ShowCallList != null) ShowCallList(this, EventArgs.Empty);
        }

        public void InvokePopUpClient()
        {
            if (PopUpClient != null) PopUpClient(this, EventArgs.Empty);
        }

        public void InvokeShowPickList()
        {
            if (ShowPickList != null) ShowPickList(this, EventArgs.Empty);
        }

        public void InvokeMiniMaxiViewSwitch()
        {
            if (MiniMaxiViewSwitch != null) MiniMaxiViewSwitch(this, EventArgs.Empty);
        }

        public void InvokeShowKeyOverview()
        {
            if (ShowKeyOverview != null) ShowKeyOverview(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears all key handlers and the configuration subscription, so later config changes no
        /// longer rebuild handlers here; the subscriptions made by consumers to the public events
        /// are left in place.
        /// </summary>
        public void Dispose()
        {
            if (keyController != null) keyController.RemoveAllHandler();
            configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
        }
    }
}
