/*
 * A popup menu over the game with three entries. Resume exits the popup, Quit reloads the main
 * menu, and the difficulty entry cycles the shared settings value and rewrites its own text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// A popup over the game, drawn on the pause texture: Resume, Difficulty and Quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        Texture2D pauseTexture;
        /// <summary>
        /// Kept as a field so that its text can be rewritten after each change.
        /// </summary>
        MenuEntry difficultyMenuEntry = new MenuEntry("");

        public PauseMenuScreen(Texture2D pauseTexture)
            : base("Paused")
        {
            this.pauseTexture = pauseTexture;
            // As a popup it does not hide the screens below, so the game stays drawn under the
            // pause texture.
            IsPopup = true;
            MenuEntry resumeMenuEntry = new MenuEntry("Resume");
            MenuEntry quitMenuEntry = new MenuEntry("Quit");
            // No Main Menu entry was added, so cancel, like Resume, just exits this popup.
            resumeMenuEntry.Selected += OnCancel;
            difficultyMenuEntry.Selected += DifficultyMenuEntrySelected;
            quitMenuEntry.Selected += LoadMainMenu;
            MenuEntries.Add(resumeMenuEntry);
            MenuEntries.Add(difficultyMenuEntry);
            MenuEntries.Add(quitMenuEntry);
        }

        public override void LoadContent()
        {
            // The entry's text is read from ScreenManager.settings here and again after each
            // change.
            ShowDifficulty();
        }

        void ShowDifficulty()
        {
            difficultyMenuEntry.Text = "Difficulty: " + ScreenManager.settings.gameDifficulty;
        }

        /// <summary>
        /// Steps through Easy, Normal, Hard and Hellish, then back to Easy.
        /// </summary>
        void DifficultyMenuEntrySelected(object sender, PlayerIndex e)
        {
            GameDifficulty difficulty = ScreenManager.settings.gameDifficulty;
            // Adding 1 relies on the enum values being consecutive in the order Easy, Normal,
            // Hard, Hellish. Hellish wraps back to Easy.
            ScreenManager.settings.gameDifficulty = difficulty == GameDifficulty.Hellish ? GameDifficulty.Easy : difficulty + 1;
            ShowDifficulty();
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.SpriteBatch.Begin();
            // The pause texture is drawn first, then base.Draw puts the entries and title over it,
            // all faded with the same alpha.
            ScreenManager.SpriteBatch.Draw(pauseTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White * TransitionAlpha);
            ScreenManager.SpriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
