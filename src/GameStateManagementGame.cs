using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// Sample showing how to manage different game states, with transitions
    /// between menu screens and a loading screen.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        #region Fields

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        // By preloading any assets used by UI rendering, we avoid framerate glitches
        // when they suddenly need to be loaded in the middle of a menu transition.
        static readonly string[] preloadAssets =
        {
            "gradient",
        };

        #endregion

        #region Initialization


        public GameStateManagementGame()
        {


            Content.RootDirectory = "Content";
            graphics = new GraphicsDeviceManager(this);
            // GameplayScreen sizes its video area from these preferred values, and its life sprite
            // position (10, 361) fits within this height.
            graphics.PreferredBackBufferWidth = 720;
            graphics.PreferredBackBufferHeight = 480;
            // Create the screen manager component.
            screenManager = new ScreenManager(this, this.graphics);

            Components.Add(screenManager);

            // Activate the first screens.
            screenManager.AddScreen(new BackgroundScreen("logo", false, false), null);
            screenManager.AddScreen(new Splashscreen(),null);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        protected override void LoadContent()
        {
            foreach (string asset in preloadAssets)
            {
                // Loading here fills this manager's cache, so later loads of the same asset
                // through it return the cached object.
                Content.Load<object>(asset);
            }
        }


        #endregion

        #region Draw


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // The real drawing happens inside the screen manager component.
            graphics.GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }


        #endregion
    }
}
