namespace AgentClient.App.InputSimulator
{
    using System;
    using System.Runtime.InteropServices;

    using CrossCutting.DllImports;

    /// <summary>
    /// Simulates keyboard input.
    /// </summary>
    public static class InputSimulator
    {
        /// <summary>
        /// Simulates a key press for the given key code.
        /// </summary>
        /// <param name="keyCode">
        /// The key code.
        /// </param>
        /// <exception cref="Exception">
        /// If the key stroke simulation is not successful.
        /// </exception>
        public static void SimulateKeyPress(VirtualKey keyCode)
        {
            // Sends a key-down and key-up event in one SendInput call, so no other input can be
            // interleaved between them.
            Input keyPressInput = new Input();
            keyPressInput.Type = 1u; // INPUT_KEYBOARD
            keyPressInput.Data.Keyboard = new Keybdinput();
            keyPressInput.Data.Keyboard.Vk = (ushort)keyCode;
            // With scan code 0 and no scan-code flag, the virtual key code alone identifies the
            // key.
            keyPressInput.Data.Keyboard.Scan = 0; // hardware scan code
            keyPressInput.Data.Keyboard.Flags = 0u;
            keyPressInput.Data.Keyboard.Time = 0;
            keyPressInput.Data.Keyboard.ExtraInfo = new IntPtr(0);

            Input keyReleasedInput = new Input();
            keyReleasedInput.Type = 1u; // INPUT_KEYBOARD
            keyReleasedInput.Data.Keyboard = new Keybdinput();
            keyReleasedInput.Data.Keyboard.Vk = (ushort)keyCode;
            keyReleasedInput.Data.Keyboard.Scan = 0; // hardware scan code
            keyReleasedInput.Data.Keyboard.Flags = 2u; // KEYEVENTF_KEYUP
            keyReleasedInput.Data.Keyboard.Time = 0;
            keyReleasedInput.Data.Keyboard.ExtraInfo = new IntPtr(0);

            Input[] inputs = new Input[2];
            inputs[0] = keyPressInput;
            inputs[1] = keyReleasedInput;

            // The size passed must match the marshalled Input struct, or SendInput rejects the
            // whole call. A zero return means no event was inserted.
            uint intReturn = DllImportUser32.SendInput(2, inputs, Marshal.SizeOf(typeof(Input)));

            // Only a return of zero is treated as failure; a partial insert of one event is not
            // detected.
            if (intReturn == 0)
            {
                throw new Exception($"The key press simulation for {keyCode} was not successful.");
            }
        }

        /// <summary>
        /// Simulates the down key stroke for the given key code.
        /// </summary>
        /// <param name="keyCode">
        /// The key code.
        /// </param>
        /// <exception cref="Exception">
        /// If the key stroke simulation is not successful.
        /// </exception>
        public static void SimulateKeyDown(VirtualKey keyCode)
        {
            // Presses the key without releasing it; the caller must pair this with SimulateKeyUp
            // or the key stays held.
            Input keyPressInput = new Input();
            keyPressInput.Type = 1u; // INPUT_KEYBOARD
            keyPressInput.Data.Keyboard = new Keybdinput();
            keyPressInput.Data.Keyboard.Vk = (ushort)keyCode;
            keyPressInput.Data.Keyboard.Scan = 0; // hardware scan code
            keyPressInput.Data.Keyboard.Flags = 0u;
            keyPressInput.Data.Keyboard.Time = 0;
            keyPressInput.Data.Keyboard.ExtraInfo = new IntPtr(0);

            Input[] inputs = new Input[1];
            inputs[0] = keyPressInput;

            uint intReturn = DllImportUser32.SendInput(1, inputs, Marshal.SizeOf(typeof(Input)));

            if (intReturn == 0)
            {
                throw new Exception($"The key down simulation for {keyCode} was not successful.");
            }
        }

        /// <summary>
        /// Simulates the up key stroke for the given key code.
        /// </summary>
        /// <param name="keyCode">
        /// The key code.
        /// </param>
        /// <exception cref="Exception">
        /// If the key stroke simulation is not successful.
        /// </exception>
        public static void SimulateKeyUp(VirtualKey keyCode)
        {
            // Releases a key pressed with SimulateKeyDown; flag 2 marks the event as a key
            // release.
            Input keyReleasedInput = new Input();
            keyReleasedInput.Type = 1u; // INPUT_KEYBOARD
            keyReleasedInput.Data.Keyboard = new Keybdinput();
            keyReleasedInput.Data.Keyboard.Vk = (ushort)keyCode;
            keyReleasedInput.Data.Keyboard.Scan = 0; // hardware scan code
            keyReleasedInput.Data.Keyboard.Flags = 2u; // KEYEVENTF_KEYUP
            keyReleasedInput.Data.Keyboard.Time = 0;
            keyReleasedInput.Data.Keyboard.ExtraInfo = new IntPtr(0);

            Input[] inputs = new Input[1];
            inputs[0] = keyReleasedInput;

            uint intReturn = DllImportUser32.SendInput(1, inputs, Marshal.SizeOf(typeof(Input)));

            if (intReturn == 0)
            {
                throw new Exception($"The key up simulation for {keyCode} was not successful.");
            }
        }
    }
}
