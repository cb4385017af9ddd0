/*
 * Draws one texture stretched over the viewport, faded by the screen's transition alpha. It stays
 * drawn beneath the screens added above it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// Draws Background/name over the whole screen, behind the screens above it. Each flag switches
    /// on a half-second fade.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        ContentManager content;
        Texture2D backgroundTexture;
        string name;

        /// <summary>
        /// A flag left false keeps a zero transition time, so UpdateTransition moves the whole way
        /// in a single update and the background appears or vanishes at once.
        /// </summary>
        public BackgroundScreen(string name, bool fadeIn, bool fadeOut)
        {
            this.name = name;
            if (fadeIn)
                TransitionOnTime = TimeSpan.FromSeconds(0.5);
            if (fadeOut)
                TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The ContentManager is created only once, so a second LoadContent reuses it instead
            // of building another.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            backgroundTexture = content.Load<Texture2D>("Background/" + name);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Never covered: the screens above are drawn on it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.SpriteBatch.Begin();
            // Multiplying white by TransitionAlpha fades the texture: halfway through a 0.5 s fade
            // it is drawn at alpha 0.5.
            ScreenManager.SpriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White * TransitionAlpha);
            ScreenManager.SpriteBatch.End();
        }
    }
}
