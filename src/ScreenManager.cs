/*
 * ScreenManager keeps the screens in a list ordered from bottom to top. Update walks a copy of
 * that list from the top down: the first screen that is transitioning on or active gets the input,
 * and once a non-popup has been passed, every screen below it is told it is covered. Draw paints
 * each screen that is not hidden, bottom first, into an off-screen render target, then scales that
 * target into the centre of the back buffer. Screens added before Initialize load their content in
 * LoadContent; screens added later load theirs at once in AddScreen.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hell_s_House
{
    /// <summary>
    /// Holds the stack of screens, feeds input to the top one that has the focus, and draws them all
    /// into a picture that is shown at percX% by percY% of the back buffer.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// A working copy that Update empties as it goes, so screens can be added or removed while
        /// the walk is under way.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();
        public InputState input = new InputState();
        Texture2D blankTexture;
        RenderTarget2D picture;
        /// <summary>
        /// Set only after base.Initialize, which runs LoadContent; until then AddScreen and
        /// RemoveScreen leave content alone.
        /// </summary>
        bool isInitialized;

        public GraphicsDeviceManager graphics;
        public StorageManager storageManager = new StorageManager();
        public Settings settings;
        public AudioManager audioManager = new AudioManager();

        /// <summary>
        /// Size of the picture in percent of the back buffer, for a TV's overscan.
        /// </summary>
        public int percX = 100;
        public int percY = 100;

        public SpriteBatch SpriteBatch { get; private set; }
        public SpriteFont Font { get; private set; }

        public ScreenManager(Game game, GraphicsDeviceManager graphics)
            : base(game)
        {
            this.graphics = graphics;
            // Both fields refer to the same Settings object, so changes made through either one
            // show in the other.
            settings = storageManager.settings;
        }

        public override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("Font/gamefont");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });
            // The picture is sized once, here, from the preferred back buffer size.
            picture = new RenderTarget2D(GraphicsDevice, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);
            // When the window lacks focus, no screen gets input, just as if another screen held
            // it.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // From the top screen down: the first active one gets the input, and a non-popup covers
            // the ones below it.
            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                // Example stack of background, menu and popup: the active popup gets the input but
                // covers nothing; the menu gets no input and covers the screens below; the
                // background is then updated as covered and fades off to Hidden.
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(picture);
            GraphicsDevice.Clear(Color.Black);
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
            }
            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);

            int width = GraphicsDevice.PresentationParameters.BackBufferWidth;
            int height = GraphicsDevice.PresentationParameters.BackBufferHeight;
            // Integer percent scaling: a 1280x720 buffer at 90% gives a 1152x648 picture placed at
            // (64, 36).
            int pictureWidth = width * percX / 100;
            int pictureHeight = height * percY / 100;
            SpriteBatch.Begin();
            SpriteBatch.Draw(picture, new Rectangle((width - pictureWidth) / 2, (height - pictureHeight) / 2, pictureWidth, pictureHeight), Color.White);
            SpriteBatch.End();
        }

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            // A re-added screen does not carry over an earlier exit.
            screen.IsExiting = false;
            if (isInitialized)
                screen.LoadContent();
            screens.Add(screen);
        }

        /// <summary>
        /// Removes a screen at once; GameScreen.ExitScreen lets it transition off first.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
                screen.UnloadContent();
            screens.Remove(screen);
            // A screen removed during Update, as LoadingScreen does, is not updated again later in
            // the same walk.
            screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            // Returns a copy, so callers can exit or remove screens while looping over it.
            return screens.ToArray();
        }

        /// <summary>
        /// Draws a black sprite over the whole screen, for fades and popups.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;
            SpriteBatch.Begin();
            SpriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.Black * alpha);
            SpriteBatch.End();
        }
    }
}
