/*
 * Runs a button-prompt drill: prompts for A, B, X or Y spawn at random intervals with a leftward
 * velocity, and the player must press the matching pad button. Each active Update maps the
 * difficulty setting to a speed factor and hands it to updategame, which spawns prompts and drops
 * the oldest once it is flagged, then advances every prompt and particle burst. HandleInput turns
 * fresh presses into calls to Check, which judges only the oldest prompt, plays a sound, starts a
 * fire or smoke burst and flags the prompt. The right and showResult flags carry that verdict to
 * Draw, and any finished burst hides it again.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Hell_s_House
{
    class TutorialScreen : GameScreen
    {
        /// <summary>
        /// Speed factor chosen in Update from the difficulty: 1, 2, 2.5 or 3. It scales both prompt
        /// velocity and the spawn interval.
        /// </summary>
        float difvar = 1;
        ContentManager content;
        SpriteFont gameFont;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Runs from 0 to 1 in steps of 1/32 per update, so a full fade toward or away from the
        /// pause look takes 32 updates.
        /// </summary>
        float pauseAlpha;
        FrameRateCounter fps;
        int currentplay = 0;
        Texture2D CurrentTex, frame, check;
        /// <summary>
        /// Prompts in spawn order; index 0 is the only one ever judged or removed.
        /// </summary>
        List<slideobject2D> button;
        /// <summary>
        /// Incremented on every spawn and decremented on every removal, so it moves in step with
        /// button.Count.
        /// </summary>
        int Buttonscount;
        Random r;
        /// <summary>
        /// timer gains 0.025 per elapsed millisecond; a prompt spawns once it reaches timetoreach.
        /// Both start at 0, so the first active update spawns at once.
        /// </summary>
        float timer, timetoreach;
        Texture2D Y, X, B, A,smoke,fire;
        List<ParticleEngine> particleEngine;
        bool right;
        public bool creating;
        int currentButton;
        /// <summary>
        /// Set by HandleInput immediately before each call to Check, which compares it with the
        /// oldest prompt.
        /// </summary>
        Buttons buttonpressed;
        Texture2D pauseTexture;
        bool showResult;
        public TutorialScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            fps = new FrameRateCounter();
        }
        public override void LoadContent()
        {
            // The content manager is created only once, so reloading reuses it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            gameFont = content.Load<SpriteFont>("Font/gamefont");
            frame = content.Load<Texture2D>("Background/tutorial");
            check=content.Load<Texture2D>("Background/check");
            pauseTexture = content.Load<Texture2D>("Background/Pause");

            A = content.Load<Texture2D>("Sprites/Afail");
            B = content.Load<Texture2D>("Sprites/Bfail");
            X = content.Load<Texture2D>("Sprites/Xfail");
            Y = content.Load<Texture2D>("Sprites/Yfail");
            smoke = content.Load<Texture2D>("Sprites/smoke");
            fire = content.Load<Texture2D>("Sprites/fire");
            r = new Random();
            spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            spriteBatch.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            spriteBatch.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            // After the one-second pause, ResetElapsedTime keeps that sleep from being counted as
            // one long frame.
            Thread.Sleep(1000);
            ScreenManager.Game.ResetElapsedTime();
            particleEngine = new List<ParticleEngine>();
            button = new List<slideobject2D>(20);
        }
        public override void UnloadContent() { content.Unload(); }
        public void updategame(GameTime gt, float gd)
        {
            // Drawn on every call, even when no prompt spawns; the result is 0 to 3, and the last
            // branch takes 3.
            int random = r.Next(0, 4);
            if (timer >= timetoreach)
            {
                if (random == 0)
                {
                    button.Add(new slideobject2D(A, new Vector2(-0.1f * gd, 0), spriteBatch, Buttons.A));
                }
                if (random == 1)
                {
                    button.Add(new slideobject2D(B, new Vector2(-0.1f * gd, 0), spriteBatch, Buttons.B));
                }
                if (random == 2)
                {
                    button.Add(new slideobject2D(X, new Vector2(-0.1f * gd, 0), spriteBatch, Buttons.X));
                }
                if (random >= 3)
                {
                    button.Add(new slideobject2D(Y, new Vector2(-0.1f * gd, 0), spriteBatch, Buttons.Y));
                }
                Buttonscount++;
                timer = 0;
                // Worked example on Normal (gd = 2): r.Next(5, 20) gives 5 to 19, so the interval
                // is 25..39 / 1.5, about 16.7 to 26 units, which is about 667 to 1040 ms. On Easy
                // the same draw gives 33.3 to 52 units, about 1333 to 2080 ms.
                timetoreach = (20 + r.Next(5, 20)) / (gd*0.75f);
            }
            // Only the front prompt is removed, and at most one per update; a flagged prompt
            // behind an unflagged one waits.
            if (button.Count > 0 && button[0] != null && button[0].destroyme)
            {
                // Miss feedback plays here only when the prompt is marked as no longer pressable.
                // Prompts judged by Check got their sound and burst there.
                if (button[0].nonpressableanymore)
                {
                    ScreenManager.audioManager.playsound("wrong");
                    // A.Height / 2 is integer division before the 1.5f scale: a 65-pixel sprite
                    // gives 32 * 1.5 = 48 pixels below the prompt.
                    particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, A.Height / 2 * 1.5f), new Vector2(-3, 0), 10));
                }
                button.RemoveAt(0);
                button.TrimExcess();
                Buttonscount--;
            }
            // Milliseconds is the millisecond part of the elapsed time, so a 16 ms frame adds 0.4.
            timer += 0.025f *gt.ElapsedGameTime.Milliseconds;
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            fps.Update(gameTime);
            // The base update is always told the screen is uncovered; the real
            // coveredByOtherScreen value only drives pauseAlpha.
            base.Update(gameTime, otherScreenHasFocus, false);
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);
            if (IsActive)
            {
                if (particleEngine != null)
                {
                    foreach (ParticleEngine pe in particleEngine)
                        pe.Update();
                    // The break is required because removing from a list during its own foreach
                    // throws. It also means only one finished burst is dropped per update, and
                    // finishing any burst clears the Good/Bad text.
                    foreach (ParticleEngine pe in particleEngine)
                        if (pe.destroyme)
                        {
                            showResult = false;
                            particleEngine.Remove(pe);
                            break;
                        }
                }
                // If none of these match, difvar keeps its previous value, which starts at 1.
                if (ScreenManager.settings.gameDifficulty == GameDifficulty.Easy)
                {
                    difvar = 1;
                }
                if (ScreenManager.settings.gameDifficulty == GameDifficulty.Normal)
                {
                    difvar = 2;
                }
                if (ScreenManager.settings.gameDifficulty == GameDifficulty.Hard)
                {
                    difvar = 2.5f;
                }
                if (ScreenManager.settings.gameDifficulty == GameDifficulty.Hellish)
                {
                    difvar = 3;
                }
                updategame(gameTime, difvar);
                // Prompts advance after spawning and removal, so a prompt added this update also
                // moves this update.
                foreach (slideobject2D b in button)
                    if (b != null)
                        b.Update(gameTime);
            }
        }
        /// <summary>
        /// Judges a press against the oldest prompt only; a press with no prompt on screen, or with
        /// the oldest already judged or past the marker, does nothing.
        /// </summary>
        void Check()
        {
            if (button.Count > 0 && !button[0].destroyme)
            {
                showResult = true;
                // A press before the pressable window counts as wrong and also uses up the
                // prompt.
                if (button[0].ispressable)
                {
                    // A correct press gets fire and the "right" sound; any other face button gets
                    // smoke and a black tint.
                    if (buttonpressed == (button[0].button))
                    {
                        right = true;
                        particleEngine.Add(new ParticleEngine(fire, button[0].position + new Vector2(0, A.Height / 2 * 1.5f), new Vector2(-3, 0), 10));
                        ScreenManager.audioManager.playsound("right");
                        // Removal happens in updategame on a later update. Until then the
                        // destroyme guard stops further presses from judging this prompt again.
                        button[0].destroyme = true;
                    }
                    else
                    {
                        right = false;
                        particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, A.Height / 2 * 1.5f), new Vector2(-3, 0), 10));
                        
                        ScreenManager.audioManager.playsound("wrong");
                        button[0].c = Color.Black;
                        button[0].destroyme = true;
                    }
                }
                else
                {
                    ScreenManager.audioManager.playsound("wrong");
                    right = false;
                    particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, A.Height / 2 * 1.5f), new Vector2(-3, 0), 10));
                    button[0].c = Color.Black;
                    button[0].destroyme = true;
                }
            }
        }
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer;
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            // Each button acts only on the update it goes from up to down, so holding it judges
            // once. If two face buttons go down together, the first in A, B, X, Y order flags the
            // oldest prompt, and the later calls find it flagged and do nothing.
            if (gamePadState.IsButtonDown(Buttons.A))
            {
                if (input.LastGamePadStates[playerIndex].IsButtonUp(Buttons.A))
                {
                    buttonpressed = Buttons.A;
                    Check();
                }
            }
            if (gamePadState.IsButtonDown(Buttons.B))
            {
                if (input.LastGamePadStates[playerIndex].IsButtonUp(Buttons.B))
                {
                    buttonpressed = Buttons.B;
                    Check();
                }
            }
            if (gamePadState.IsButtonDown(Buttons.X))
            {
                if (input.LastGamePadStates[playerIndex].IsButtonUp(Buttons.X))
                {
                    buttonpressed = Buttons.X;
                    Check();
                }
            }
            if (gamePadState.IsButtonDown(Buttons.Y))
            {
                if (input.LastGamePadStates[playerIndex].IsButtonUp(Buttons.Y))
                {
                    buttonpressed = Buttons.Y;
                    Check();
                }
            }
            if (gamePadState.IsButtonDown(Buttons.Back))
            {
                if (input.LastGamePadStates[playerIndex].IsButtonUp(Buttons.Back))
                {
                    // Pushes a menu background and the main menu on top of this screen.
                    ScreenManager.AddScreen(new BackgroundScreen("menu", true, true), null);
                    ScreenManager.AddScreen(new MainMenuScreen(ScreenManager.settings.gamefinishedonce), ControllingPlayer);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black,
                                               0, 0);
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // Worked example: fully shown (TransitionAlpha 1) and fully paused (pauseAlpha 1)
                // gives Lerp(0, 1, 0.5) = 0.5.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);
                ScreenManager.FadeBackBufferToBlack(alpha);
            }
            spriteBatch.Begin();
            // The background is stretched to the preferred back-buffer size, not to the viewport.
            spriteBatch.Draw(frame, new Rectangle(0, 0, ScreenManager.graphics.PreferredBackBufferWidth, ScreenManager.graphics.PreferredBackBufferHeight), Color.White);
            spriteBatch.End();

            foreach (slideobject2D b in button)
                if (b != null)
                    b.Draw(gameTime);
            if (particleEngine != null)
            {
                foreach (ParticleEngine pe in particleEngine)
                    pe.Draw(spriteBatch);
            }


            spriteBatch.Begin();
            
            // Centres the marker horizontally with integer division: a 1280-wide viewport and a
            // 100-wide image give x = 640 - 50 = 590.
            spriteBatch.Draw(check, new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2-(check.Width/2),0), Color.White);
            // The verdict stays on screen until a particle burst finishes in Update.
            if (showResult)
            {
                if (right)
                    spriteBatch.DrawString(gameFont, "Good", new Vector2(200, 20), Color.White);
                else
                    spriteBatch.DrawString(gameFont, "Bad", new Vector2(200, 20), Color.White);
            }
            spriteBatch.End();
        }
    }
}
