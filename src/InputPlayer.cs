/*
 * Polls one player's gamepad on each update call and reduces it to a single face button in bPress,
 * with Buttons.Back standing for none. A state identical to the previous poll always reports Back,
 * even while a button stays held.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Hell_s_House
{
    public class InputPlayer
    {
        PlayerIndex ControllingPlayer;
        public Buttons bPress;
        public bool click;
        GamePadState newstate;
        GamePadState oldstate;

        public InputPlayer(PlayerIndex controllingplayer)
        {
            this.ControllingPlayer = controllingplayer;
        }

        void buttons()
        {
            // Back means the state did not change or no face button is down. When several buttons
            // are down, Y wins over X and A wins over B.
            if (newstate != oldstate)
            {
                bPress = Buttons.Back;
                if (newstate.IsButtonDown(Buttons.A))
                {
                    bPress = Buttons.A;

                }
                else if (newstate.IsButtonDown(Buttons.B))
                {
                    bPress = Buttons.B;
                }
                if (newstate.IsButtonDown(Buttons.X))
                {
                    bPress = Buttons.X;
                }
                if (newstate.IsButtonDown(Buttons.Y))
                {
                    bPress = Buttons.Y;
                }
            }
            else
            {
                bPress = Buttons.Back;
            }
        }

        /// <summary>
        /// Call once per frame: oldstate is saved only after buttons() has compared against it, so
        /// each poll is judged against the one before.
        /// </summary>
        public void update()
        {
            newstate = GamePad.GetState(this.ControllingPlayer);
            this.buttons();

            oldstate = newstate;
        }
    }
}
