/*
 * Keeps this update's and the last update's keyboard and gamepad states for four player slots. A
 * press counts only when a key or button is down now and was up before. Every menu and pause query
 * is built on that test. Update must be called once per frame before the queries, or no press is
 * ever seen as new.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Hell_s_House
{
    /// <summary>
    /// The keyboard and gamepad states of this update and the last one, for up to four players, and
    /// the menu and pause actions read from them.
    /// </summary>
    public class InputState
    {
        public const int MaxInputs = 4;

        /// <summary>
        /// Each array is indexed by the numeric value of PlayerIndex, from 0 to 3.
        /// </summary>
        public readonly KeyboardState[] CurrentKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly KeyboardState[] LastKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];

        /// <summary>
        /// Set once a pad has been seen, so that unplugging it can pause the game.
        /// </summary>
        public readonly bool[] GamePadWasConnected = new bool[MaxInputs];

        public virtual void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // The current states become the last ones before new states are read, so a held
                // key registers in one update only.
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];
                // Every slot receives the same keyboard state. With no controlling player, a key
                // press is found first in slot 0 and is reported as player One.
                CurrentKeyboardStates[i] = Keyboard.GetState();
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
                // The flag is only ever set here and is never cleared, so it stays true after the
                // pad is unplugged.
                if (CurrentGamePadStates[i].IsConnected)
                    GamePadWasConnected[i] = true;
            }
        }

        /// <summary>
        /// A key that is down now and was up in the last update. With no controlling player, any
        /// player's press counts, and playerIndex tells whose it was.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentKeyboardStates[i].IsKeyDown(key) && LastKeyboardStates[i].IsKeyUp(key),
                              controllingPlayer, out playerIndex);
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button),
                              controllingPlayer, out playerIndex);
        }

        bool IsNewPress(Func<int, bool> isNewPress, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                playerIndex = (PlayerIndex)i;
                // With a null controlling player, the test compares the index with itself and so
                // accepts every slot. Otherwise only the controlling player's slot is tested.
                // Slots are searched from One to Four, and the first match wins.
                if ((controllingPlayer ?? playerIndex) == playerIndex && isNewPress(i))
                    return true;
            }
            // With no press, playerIndex still gets a value: the controlling player, or One when
            // there is none.
            playerIndex = controllingPlayer ?? PlayerIndex.One;
            return false;
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // The || stops at the first check that is true, so playerIndex comes from that check.
            // For example, with no controlling player, Space gives One, and A on pad three gives
            // Three.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Pushing the left thumbstick up counts as a button press, so a stick held up moves the
        /// menu only once.
        /// </summary>
        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // Escape, Back and Start also act as cancel or select in menus, so one press can be
            // read as both.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
    }
}
