/*
 * Builds one menu entry per death from the unlock flags in the shared settings. Choosing an
 * unlocked entry creates a VideoPlayer for its failure video. While that player exists, input and
 * drawing go to the video instead of the menu. Select, cancel or the video's end disposes the
 * player and returns to the list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Hell_s_House
{
    /// <summary>
    /// Lists the thirteen deaths. An unlocked one plays its failure video until it ends or the player
    /// presses; a locked one shows "???" and does nothing.
    /// </summary>
    class DeathsScreen : MenuScreen
    {
        /// <summary>
        /// The failure video of the shot with each death number; Lost is the bad ending.
        /// </summary>
        static readonly string[] videos = { "BambolinaFailed", "TvFailed", "Quadrofailed", "SediaFailed", "TendaFailed",
            "Bagno1Failed", "Bagno2Failed", "Corridoio2SediaDondoloFailed", "SpecchioFailed", "Bed1Failed", "Bed2Failed",
            "Bed3Failed", "BadEnd" };

        ContentManager content;
        VideoPlayer vp;

        public DeathsScreen()
            : base("Deaths")
        {
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            Settings s = ScreenManager.settings;
            bool[] unlocked = { s.death0, s.death1, s.death2, s.death3, s.death4, s.death5, s.death6,
                                s.death7, s.death8, s.death9, s.death10, s.death11, s.death12 };
            for (int i = 0; i < unlocked.Length; i++)
            {
                // The label is the name of the deaths enum member whose value is i. For example, i
                // = 3 uses the member with value 3.
                MenuEntry entry = new MenuEntry(unlocked[i] ? ((deaths)i).ToString() : "???");
                // The name is copied into a local for each iteration. Each handler then keeps its
                // own video, instead of all of them reading the loop variable after it has reached
                // 13.
                string video = videos[i];
                if (unlocked[i])
                    entry.Selected += (sender, e) => PlayDeath(video);
                MenuEntries.Add(entry);
            }
        }

        public override void UnloadContent()
        {
            // This also unloads the videos loaded through this ContentManager by PlayDeath.
            content.Unload();
        }

        void PlayDeath(string video)
        {
            // Only one video can start at a time. While vp is set, HandleInput does not pass input
            // to the menu, so no entry can be selected.
            vp = new VideoPlayer();
            vp.Play(content.Load<Video>("Game/Bad/" + video));
        }

        public override void HandleInput(InputState input)
        {
            if (vp == null)
            {
                // With no video playing, the menu handles up, down, select and cancel as usual.
                base.HandleInput(input);
                return;
            }
            PlayerIndex playerIndex;
            // A cancel pressed during the video only closes the video. The screen stays open until
            // the next cancel.
            if (vp.State == MediaState.Stopped || input.IsMenuSelect(ControllingPlayer, out playerIndex) ||
                input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                vp.Dispose();
                vp = null;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (vp == null)
            {
                base.Draw(gameTime);
                return;
            }
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.SpriteBatch.Begin();
            // The current video frame is stretched over the whole viewport, and the menu is not
            // drawn.
            ScreenManager.SpriteBatch.Draw(vp.GetTexture(), new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
