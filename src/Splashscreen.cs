/*
 * Waits for a menu-select press. It then hands the menu background and the main menu to
 * LoadingScreen.Load, with the player who pressed as the controlling player. Until then it draws a
 * centred "Press Start", faded by the screen's transition.
 */
using Microsoft.Xna.Framework;

namespace Hell_s_House
{
    /// <summary>
    /// "Press Start" over the logo. The first player to press becomes the controlling player.
    /// </summary>
    class Splashscreen : GameScreen
    {
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            // A null player accepts a press from any player, and the out parameter names the
            // player who pressed.
            if (input.IsMenuSelect(null, out playerIndex))
            {
                LoadingScreen.Load(ScreenManager, false, playerIndex, new BackgroundScreen("menu", true, true),
                                   new MainMenuScreen(ScreenManager.settings.gamefinishedonce));
            }
        }

        public override void Draw(GameTime gameTime)
        {
            const string message = "Press Start";
            Vector2 size = ScreenManager.Font.MeasureString(message);
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, message,
                new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - size.X) / 2, 380), Color.White * TransitionAlpha);
            ScreenManager.SpriteBatch.End();
        }
    }
}
