/*
 * Runs the interactive video sequence. LoadContent queues the clips as an ordered list of Shot
 * entries, and each Update advances the current shot, spawns button prompts that slide across the
 * screen while the shot reports game time, and moves to the next entry when the shot reports
 * nextvideo. Presses read in HandleInput are judged by Check against the oldest prompt, while
 * updategame retires judged or expired prompts and charges lives for misses. Lives, the shot index
 * and the prompt list are shared by these methods. Reaching the end of the list opens the credits,
 * a game-over shot opens the game-over screens, and both paths first store the settings through
 * the storage manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;

namespace Hell_s_House
{
    class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Screen-owned content manager built on the game's services, so UnloadContent frees this
        /// screen's textures and videos, including an ending clip appended during play, without
        /// touching the game's own Content.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;
        SpriteBatch spriteBatch;

        Random r;

        /// <summary>
        /// Darkening level while another screen covers this one, from 0 to 1 in steps of 1/32 per
        /// update; Draw uses half of it when fading the back buffer.
        /// </summary>
        float pauseAlpha;

        /// <summary>
        /// Lives, starting at 3. Check and expired prompts each take one, leaving every third shot
        /// gives one back up to 3, and Update clamps it at 0; Draw has a texture only for the
        /// values 0 to 3.
        /// </summary>
        int life = 3;

        FrameRateCounter fps;

        Video CurrentVideo;
        VideoPlayer vp;
        /// <summary>
        /// Play order of the shots; currentplay indexes it and only moves forward, and one ending
        /// shot is appended at run time, so the count is not fixed after loading.
        /// </summary>
        List<Shot> play;
        int currentplay;
        /// <summary>
        /// Last video frame grabbed while the player was playing; it is kept between frames so the
        /// final image stays on screen while the video is paused or stopped.
        /// </summary>
        Texture2D CurrentTex;

        Texture2D frame;
        Texture2D check;
        /// <summary>
        /// Live prompts, oldest first; Check always judges index 0, and updategame keeps at most 20
        /// in the list.
        /// </summary>
        List<slideobject2D> button;

  
        

        int Buttonscount;

        /// <summary>
        /// timer grows by 0.025 per elapsed millisecond, 25 units a second, and a prompt spawns
        /// once it reaches timetoreach. difvar is the difficulty multiplier that sets both prompt
        /// speed and spawn rate.
        /// </summary>
        float timer = 0;
        float timetoreach;
        float difvar = 1;

        Texture2D Y;
        Texture2D X;
        Texture2D B;
        Texture2D A;
        Texture2D smoke;
        Texture2D fire; 

        /// <summary>
        /// Particle bursts for judged or expired prompts; the first finished one found in an update
        /// is removed, which also hides the Good/Bad label.
        /// </summary>
        List<ParticleEngine> particleEngine;
        public bool creating = false;

        int currentButton;
        Buttons buttonpressed;

        Texture2D pauseTexture; 

        /// <summary>
        /// showResult and right drive the Good/Bad label in Draw: Check sets both, and removing a
        /// finished particle engine clears showResult.
        /// </summary>
        bool showResult;
        bool right;
        Texture2D life3text;
        Texture2D life2text;
        Texture2D life1text;
        Texture2D life0text;

        Vector2 positionlife;

        /// <summary>
        /// disableliveup stops the every-third-shot life refill once the last shot has been
        /// reached; changingscreen blanks Draw after the trial jump to the buy screen.
        /// </summary>
        bool disableliveup;
        bool changingscreen;
        #endregion




        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            fps = new FrameRateCounter();
        }
        public override void LoadContent()
        {
            // The manager is created only on the first call, so a later LoadContent reuses it
            // instead of building another.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            gameFont = content.Load<SpriteFont>("Font/gamefont");

           
            frame = content.Load<Texture2D>("Background/frame");
            check = content.Load<Texture2D>("Background/check");

            pauseTexture = content.Load<Texture2D>("Background/Pause");

            A = content.Load<Texture2D>("Sprites/Afail");

            B = content.Load<Texture2D>("Sprites/Bfail");
            X = content.Load<Texture2D>("Sprites/Xfail");
            Y = content.Load<Texture2D>("Sprites/Yfail");

            life3text = content.Load<Texture2D>("Sprites/life3");
            life2text = content.Load<Texture2D>("Sprites/life2");
            life1text = content.Load<Texture2D>("Sprites/life1");
            life0text = content.Load<Texture2D>("Sprites/life0");
            smoke = content.Load<Texture2D>("Sprites/smoke");
            fire  = content.Load<Texture2D>("Sprites/fire");

            r = new Random();
            spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            spriteBatch.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            spriteBatch.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;

            positionlife = new Vector2(10, 361);

            Thread.Sleep(1000);

            // Resetting elapsed time after the pause makes the game loop treat the next frame as a
            // normal step instead of catching up on the time spent loading.
            ScreenManager.Game.ResetElapsedTime();

            particleEngine = new List<ParticleEngine>();


            // List order is play order: currentplay starts at 0 and each nextvideo moves it
            // exactly one entry forward.
            play = new List<Shot>();
            play.Add(new Shot(content.Load<Video>("Game/Good/intro")));

            play.Add(new Shot(content.Load<Video>("Game/Good/BambolinaIntro"), content.Load<Video>("Game/Bad/BambolinaFailed"), new TimeSpan(0, 0, 28), new TimeSpan(0, 0, 55), 0));
            play.Add(new Shot(content.Load<Video>("Game/Good/BambolinaOk"), content.Load<Video>("Game/Good/TvIntro"), content.Load<Video>("Game/Bad/TvFailed"), new TimeSpan(0, 0, 5), new TimeSpan(0, 0, 27), 1));
            play.Add(new Shot(content.Load<Video>("Game/Good/TvOk"), content.Load<Video>("Game/Good/QuadroIntro"), content.Load<Video>("Game/Bad/Quadrofailed"), new TimeSpan(0, 0, 15), new TimeSpan(0, 0, 30), 2));
            play.Add(new Shot(content.Load<Video>("Game/Good/SediaIntro"), content.Load<Video>("Game/Bad/SediaFailed"), new TimeSpan(0, 0, 20), new TimeSpan(0, 1, 5), 3));
            play.Add(new Shot(content.Load<Video>("Game/Good/TendaIntro"), content.Load<Video>("Game/Bad/TendaFailed"), new TimeSpan(0, 0, 28), new TimeSpan(0, 0, 58), 4));
            play.Add(new Shot(content.Load<Video>("Game/Good/Bagno1Intro"), content.Load<Video>("Game/Bad/Bagno1Failed"), new TimeSpan(0, 0, 33), new TimeSpan(0, 0, 58), 5));
            play.Add(new Shot(content.Load<Video>("Game/Good/Bagno1ok"), content.Load<Video>("Game/Bad/Bagno2Failed"), new TimeSpan(0, 0, 1), new TimeSpan(0, 0, 14), 6));
            play.Add(new Shot(content.Load<Video>("Game/Good/Bagno2ok"), content.Load<Video>("Game/Bad/Corridoio2SediaDondoloFailed"), new TimeSpan(0, 0, 7), new TimeSpan(0, 0, 52), 7));
            play.Add(new Shot(content.Load<Video>("Game/Good/Corridoio2Intro")));
            play.Add(new Shot(content.Load<Video>("Game/Good/SpecchioIntro"), content.Load<Video>("Game/Bad/SpecchioFailed"), new TimeSpan(0, 0, 30), new TimeSpan(0, 0, 55), 8));
            play.Add(new Shot(content.Load<Video>("Game/Good/SpecchioOK"), content.Load<Video>("Game/Bad/Bed1Failed"), new TimeSpan(0, 0, 30), new TimeSpan(0, 0, 52), 9));
            play.Add(new Shot(content.Load<Video>("Game/Good/Bed2intro"), content.Load<Video>("Game/Bad/Bed2Failed"), new TimeSpan(0, 0, 6), new TimeSpan(0, 0, 24), 10));
            play.Add(new Shot(content.Load<Video>("Game/Good/Bed3intro"), content.Load<Video>("Game/Bad/Bed3Failed"), new TimeSpan(0, 0, 1), new TimeSpan(0, 0, 8), 11));
            play.Add(new Shot(content.Load<Video>("Game/Good/Sogno"), new TimeSpan(0, 0, 14), new TimeSpan(0, 2, 10), 12));
            play.Add(new Shot(content.Load<Video>("Game/Good/endintro")));

            // A capacity of 20 matches the cap updategame enforces on live prompts.
            button = new List<slideobject2D>(20);

            // Looping is off, and playback starts with the first entry because currentplay is
            // still 0 here.
            vp = new VideoPlayer();
            vp.IsLooped = false;
            vp.Play(play[currentplay].currentvideo);
        }
        public override void UnloadContent()
        {
            // The player is disposed before the content holding its videos is unloaded.
            vp.Dispose();
            content.Unload();
        }

        /// <summary>
        /// Spawns and retires prompts for one update. gd is the difficulty multiplier: prompts move
        /// at an x velocity of -0.1 × gd and the wait between spawns shrinks as gd grows.
        /// </summary>
        public void updategame(GameTime gt,float gd)
        {
            // No new prompts while the shot reports stop, but prompts already spawned are still
            // retired below.
            if (play[currentplay].stop == false)
            {
                // Next(0, 4) returns 0 to 3, one value per face button, so A, B, X and Y are
                // equally likely.
                int rand = r.Next(0, 4);

                if (timer >= timetoreach)
                {
                    // With 20 live prompts the spawn is skipped but the timer still resets below,
                    // so the next attempt waits a full new interval.
                    if (button.Count < 20)
                    {
                        if (rand == 0)
                        {
                            button.Add(new slideobject2D(A, new Vector2((-0.1f) * gd, 0f), spriteBatch,Buttons.A));
                        }
                        if (rand == 1)
                        {
                            button.Add(new slideobject2D(B, new Vector2((-0.1f) * gd, 0f), spriteBatch,Buttons.B));
                        }
                        if (rand == 2)
                        {
                            button.Add(new slideobject2D(X, new Vector2((-0.1f) * gd, 0f), spriteBatch, Buttons.X));
                        }
                        if (rand >= 3)
                        {
                            button.Add(new slideobject2D(Y, new Vector2((-0.1f) * gd, 0f), spriteBatch,Buttons.Y));
                        }
                        Buttonscount++;
                    }
                    timer = 0;
                    // Next(5, 20) gives 5 to 19, so the wait is 25 to 39 units divided by 0.75 ×
                    // gd. Easy (gd 1) waits 33.3 to 52 units, 1.33 to 2.08 s at 25 units a second;
                    // Hellish (gd 3) waits 11.1 to 17.3 units, about 0.44 to 0.69 s.
                    timetoreach = ((20+ r.Next(5,20)) / (gd * 0.75f));
                }
            }
            // A prompt flagged destroyme is removed here; if it is also flagged
            // nonpressableanymore, it first costs a life and plays the wrong sound.
            if (button.Count > 0)
            {
                if (button[currentButton] != null)
                {
                    if (button[currentButton].destroyme == true)
                    {

                        if (button[currentButton].nonpressableanymore == true)
                        {
                            life--;
                            ScreenManager.audioManager.playsound("wrong");



                            // The smoke burst is placed at the first prompt, lowered by 1.5 times
                            // half the A texture height.
                            if (button[0].nonpressableanymore == true)
                            {
                                particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, (A.Height / 2) * 1.5f), new Vector2(-3, 0), 10));
                            }
                        }
                        button.RemoveAt(currentButton);
                        button.TrimExcess();
                        Buttonscount--;
                    }
                }
            }
            // Milliseconds is the millisecond part of the elapsed time, e.g. 16 at 60 frames a
            // second, which adds 0.4 units per frame.
            timer += (0.025f * gt.ElapsedGameTime.Milliseconds);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            fps.Update(gameTime);
            // Only shot index 4 passes this test (above 3, below 5). Incrementing currentplay
            // first makes the test false on later updates, so the buy screen is loaded once.
            if (Guide.IsTrialMode == true && currentplay >3 && currentplay < 5)
            {
                currentplay++;
                ScreenManager.settings.gamefinishedonce = false;
                currentsettings = ScreenManager.settings;
                ScreenManager.storageManager.settings = ScreenManager.settings;
                // changingscreen stops Draw from rendering this screen while the loading screen
                // takes over.
                changingscreen = true;
                LoadingScreen.Load(ScreenManager, true, ControllingPlayer,
                                                   new BuyScreen());
            }
            // Passing false for covered keeps the base transition logic from treating the screen
            // as covered; the pauseAlpha fade below reacts to covering instead.
            base.Update(gameTime, otherScreenHasFocus, false);

            // At 1/32 per update it takes 32 updates, about half a second at 60 frames a second,
            // to fully darken or clear.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            if (IsActive)
            {
                if (this.ScreenManager != null)
                {
                    vp.Volume = (ScreenManager.audioManager.FXvolume / 20);
                }
                else { vp.Volume = 2; }
                
                // At zero lives the shot is marked unsuccessful, which also stops HandleInput from
                // judging presses and Draw from showing prompts.
                if (life <= 0)
                {
                    life = 0;
                    play[currentplay].success = false;
                }

                if (particleEngine != null)
                {
                    foreach (ParticleEngine pe in particleEngine)
                    {
                        pe.Update();
                    }

                    // Only one finished engine is removed per update. The break is needed because
                    // removing from a list while enumerating it throws. Clearing showResult hides
                    // the Good/Bad label.
                    foreach (ParticleEngine pe in particleEngine)
                    {
                        if (pe.destroyme == true)
                        {
                            showResult = false;
                            particleEngine.Remove(pe);
                            break;
                        }
                    }
                }

                // Resumes the clip that the inactive branch at the end of Update paused.
                if (vp.State == MediaState.Paused)
                    vp.Resume();

                // Maps difficulty to the multiplier passed to updategame: Easy 1, Normal 2, Hard
                // 2.5, Hellish 3. Any other value keeps the previous multiplier, which starts at
                // 1.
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



                // Prompts spawn, move and retire only while the shot reports game time; once lives
                // reach 0 they stop moving, but updategame still runs.
                if (play[currentplay].isgametime == true)
                {
                    updategame(gameTime,difvar);

                    foreach (slideobject2D b in button)
                    {
                        if (life>0)
                        {
                            b.Update(gameTime);
                        }
                    }
                }

                play[currentplay].Update(gameTime, vp);
                





                // Starts the shot's current clip whenever it no longer matches the player's, so a
                // clip change made inside the shot's Update is shown on the same update.
                if (vp.Video != play[currentplay].currentvideo)
                {
                    vp.Play(play[currentplay].currentvideo);
                }
                // Advancing happens only while a later entry exists; on the final entry the game
                // ends instead.
                if (play[currentplay].nextvideo == true)
                {
                    if (currentplay < play.Count - 1)
                    {
                        // At the last shot one ending clip is appended, BadEnd with death 12
                        // recorded when lives are gone and GoodEnd otherwise, so the next index
                        // exists. Life refills are switched off from then on.
                        if (play[currentplay].lastshot == true)
                        {
                            disableliveup = true;
                            if (life <= 0)
                            {
                                play.Add(new Shot(content.Load<Video>("Game/Bad/BadEnd")));
                                GotDead(12);
                            }
                            else
                            {
                                play.Add(new Shot(content.Load<Video>("Game/Good/GoodEnd")));
                            }
                        }

                        if (disableliveup == false)
                        {
                            // The test uses the index of the shot being left, before the
                            // increment: leaving index 0, 3, 6, 9 or 12 with fewer than 3 lives
                            // gives one back, e.g. 2 lives after index 3 become 3.
                            if (currentplay % 3 == 0)//every third shot you get a life back!
                            {
                                if (life<3)
                                {
                                    life++;
                                }
                            }
                        }
                        currentplay++;
                        // Prompts from the finished shot are dropped before the next clip starts.
                        button.Clear();
                        button = new List<slideobject2D>(20);
                        vp.Play(play[currentplay].currentvideo);
                    }
                    else
                    {
                        // finishgame runs before gamefinishedonce is set; the settings are saved
                        // only when a gamer is signed in on the controlling player, while the
                        // storage manager's copy is updated either way.
                        finishgame();
                        ScreenManager.settings.gamefinishedonce = true;
                        currentsettings = ScreenManager.settings;
                        if (Gamer.SignedInGamers[ControllingPlayer.Value] != null)
                        {
                            ScreenManager.storageManager.requestsavesettings(currentsettings, ControllingPlayer.Value);
                        }
                        ScreenManager.storageManager.settings = ScreenManager.settings;
                        LoadingScreen.Load(ScreenManager, true, ControllingPlayer,
                                                            new CreditsScreen());


                        // The return keeps the rest of Update from touching a screen that is
                        // already exiting.
                        ExitScreen();
                        return;
                    }
                }
                // A game over records the shot's intdeath, saves the settings like the finish
                // path, then puts the game-over background and screen on top before exiting.
                if (play[currentplay].gameover == true)
                {
                    GotDead(play[currentplay].intdeath);
                    currentsettings = ScreenManager.settings;
                    if (Gamer.SignedInGamers[ControllingPlayer.Value] != null)
                    {
                        ScreenManager.storageManager.requestsavesettings(currentsettings, ControllingPlayer.Value);
                    }
                    ScreenManager.storageManager.settings = ScreenManager.settings;
                    ScreenManager.AddScreen(new BackgroundScreen("gameover", true, false), null);
                    ScreenManager.AddScreen(new GameOverScreen(), null);
                    ExitScreen();
                    return;
                }

            }
            else
            {
                vp.Pause();
            }
        }

        /// <summary>
        /// Sets the death flag numbered p for p from 0 to 12; any other value changes nothing.
        /// </summary>
        private void GotDead(int p)
        {
            if (p == 0)
            {
                ScreenManager.settings.death0 = true;
            }
            if (p == 1)
            {
                ScreenManager.settings.death1 = true;
            }
            if (p == 2)
            {
                ScreenManager.settings.death2 = true;
            }
            if (p == 3)
            {
                ScreenManager.settings.death3 = true;
            }
            if (p == 4)
            {
                ScreenManager.settings.death4 = true;
            }
            if (p == 5)
            {
                ScreenManager.settings.death5 = true;
            }
            if (p == 6)
            {
                ScreenManager.settings.death6 = true;
            }
            if (p == 7)
            {
                ScreenManager.settings.death7 = true;
            }
            if (p == 8)
            {
                ScreenManager.settings.death8 = true;
            }
            if (p == 9)
            {
                ScreenManager.settings.death9 = true;
            }
            if (p == 10)
            {
                ScreenManager.settings.death10 = true;
            }
            if (p == 11)
            {
                ScreenManager.settings.death11 = true;
            }
            if (p == 12)
            {
                ScreenManager.settings.death12 = true;
            }
        }

        /// <summary>
        /// On Hellish, finishing the game sets all 13 death flags; other difficulties change
        /// nothing here.
        /// </summary>
        private void finishgame()
        {
            if (ScreenManager.settings.gameDifficulty == GameDifficulty.Hellish)
            {
                ScreenManager.settings.death0 = true;
                ScreenManager.settings.death1 = true;
                ScreenManager.settings.death2 = true;
                ScreenManager.settings.death3 = true;
                ScreenManager.settings.death4 = true;
                ScreenManager.settings.death5 = true;
                ScreenManager.settings.death6 = true;
                ScreenManager.settings.death7 = true;
                ScreenManager.settings.death8 = true;
                ScreenManager.settings.death9 = true;
                ScreenManager.settings.death10 = true;
                ScreenManager.settings.death11 = true;
                ScreenManager.settings.death12 = true;
            }
        }
       
        /// <summary>
        /// Judges a press against the oldest prompt only. A wrong button counts as a miss, and so
        /// does a press before the prompt's pressable window. Both cost a life and mark the prompt
        /// for removal. A prompt already marked (judged, or past its window) is not judged again.
        /// </summary>
        void Check()
        {
            if (button.Count > 0 && !button[0].destroyme)
            {
                showResult = true;
                if (button[0].ispressable)
                {
                    
                    // A correct press sets success to true, keeping face-button input enabled, and
                    // flags the prompt so updategame removes it on its next run.
                    if (buttonpressed == button[0].button)
                    {
                        // Particles start below the prompt by 1.5 times half the A texture height;
                        // A.Height / 2 is integer division, e.g. a height of 64 gives 48 pixels.
                        particleEngine.Add(new ParticleEngine(fire,button[0].position + new Vector2(0,(A.Height / 2) * 1.5f),new Vector2(-3,0),10));
                        ScreenManager.audioManager.playsound("right");
                        right = true;
                        play[currentplay].success = true;
                        button[0].destroyme = true;
                    }
                    else
                    {
                        particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, (A.Height / 2) * 1.5f), new Vector2(-3, 0), 10));
                        ScreenManager.audioManager.playsound("wrong");
                        right = false;
                        // The prompt's colour is set to black, and it stays on screen that way
                        // until updategame removes it.
                        button[0].c = Color.Black;
                        life--;
                        button[0].destroyme = true;
                    }
                }
                else
                {
                    particleEngine.Add(new ParticleEngine(smoke, button[0].position + new Vector2(0, (A.Height / 2) * 1.5f), new Vector2(-3, 0), 10));
                    ScreenManager.audioManager.playsound("wrong");
                    right = false;
                    button[0].c = Color.Black;
                    life--;
                    button[0].destroyme = true;
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            // Input comes only from the controlling player's pad, so ControllingPlayer must have a
            // value here.
            int playerIndex = (int)ControllingPlayer.Value;
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            // A pad disconnected now counts only if GamePadWasConnected is set for this player, so
            // an absent pad alone does not open the pause menu.
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(pauseTexture), ControllingPlayer);
            }
            else
            {

                // Each button is edge-triggered (down now, up last frame), so holding it does not
                // repeat. Pressing two face buttons in the same frame runs Check twice, and only
                // the first one read judges the oldest prompt.
                if (play[currentplay].success == true)
                {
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
                }

                // Keyboard index 0 is read whatever the controlling player; each fresh press of
                // numpad plus or minus moves ScreenManager.percX and percY by 5.
                if (input.CurrentKeyboardStates[0].IsKeyDown(Keys.Add) && input.LastKeyboardStates[0].IsKeyUp(Keys.Add))
                {
                    ScreenManager.percX += 5;
                    ScreenManager.percY += 5;
                }
                if (input.CurrentKeyboardStates[0].IsKeyDown(Keys.Subtract) && input.LastKeyboardStates[0].IsKeyUp(Keys.Subtract))
                {
                    ScreenManager.percX -= 5;
                    ScreenManager.percY -= 5;
                }
                
            }
        }

     
        public override void Draw(GameTime gameTime)
        {
            // The clear runs even while changingscreen is set, so that state leaves a black frame.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);
            if (changingscreen == false)
            {
                if (TransitionPosition > 0 || pauseAlpha > 0)
                {
                    // alpha = Lerp(1 − TransitionAlpha, 1, pauseAlpha / 2). Fully transitioned on
                    // and fully covered gives Lerp(0, 1, 0.5) = 0.5, half black; fully on and
                    // uncovered fails both tests and skips the fade.
                    float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                    ScreenManager.FadeBackBufferToBlack(alpha);
                }

                spriteBatch.Begin();

                // Frames are grabbed only while playing; otherwise the frame already held in
                // CurrentTex is drawn again.
                if (vp.State == MediaState.Playing)
                    CurrentTex = vp.GetTexture();
                if (CurrentTex != null)
                {
                    // The video sits 8% in from the left and 12% down, 84% wide and 84% high, in
                    // truncated integer pixels: at 720x480 that is 57, 57, 604 and 403.
                    spriteBatch.Draw(CurrentTex, new Rectangle((ScreenManager.graphics.PreferredBackBufferWidth * 8) / 100,(ScreenManager.graphics.PreferredBackBufferHeight * 12 / 100), (ScreenManager.graphics.PreferredBackBufferWidth * 84 / 100), (ScreenManager.graphics.PreferredBackBufferHeight * 84 / 100)), Color.White);

                }
                // The frame texture covers the whole back buffer and is drawn after the video, so
                // it lies over the video's edges.
                spriteBatch.Draw(frame, new Rectangle(0, 0, ScreenManager.graphics.PreferredBackBufferWidth, ScreenManager.graphics.PreferredBackBufferHeight), Color.White);

                spriteBatch.End();

                // Prompts are drawn only during game time and while success is true, so they
                // disappear once lives run out.
                if (play[currentplay].isgametime == true)
                {
                    if (play[currentplay].success == true)
                    {
                        foreach (slideobject2D b in button)
                        {
                            if (b != null)
                            {
                                b.Draw(gameTime);
                            }
                        }
                    }
                }
                if (particleEngine != null)
                {
                    foreach (ParticleEngine pe in particleEngine)
                    {
                        pe.Draw(spriteBatch);
                    }
                }
                spriteBatch.Begin();
                // The check graphic is centred horizontally at the top: half the viewport width
                // minus half its own width, both by integer division.
                spriteBatch.Draw(check, new Vector2((spriteBatch.GraphicsDevice.Viewport.Width/2)- check.Width / 2, 0), Color.White);

                // Exactly one lives texture is drawn, at positionlife, for a life count of 0 to 3.
                if (life == 3)
                {
                    spriteBatch.Draw(life3text, positionlife, Color.White);
                }
                if (life == 2)
                {
                    spriteBatch.Draw(life2text, positionlife,  Color.White);
                }
                if (life == 1)
                {
                    spriteBatch.Draw(life1text, positionlife, Color.White);
                }
                if (life == 0)
                {
                    spriteBatch.Draw(life0text, positionlife, Color.White);
                }

                // The label follows the last judgement made in Check and stays until a particle
                // engine finishes.
                if (play[currentplay].isgametime == true && showResult)
                {
                    if (right)
                    {
                        spriteBatch.DrawString(gameFont, "Good", new Vector2(200f,20),Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(gameFont, "Bad", new Vector2(200f, 20), Color.White);
                    }

                }
                spriteBatch.End();
            
            }
           
        }

        /// <summary>
        /// Draws elapsed game time, frame rate and the shot's success flag; it uses DrawString, so
        /// it has to be called between spriteBatch.Begin and End.
        /// </summary>
        private void debugstatistics(GameTime gameTime)
        {
            spriteBatch.DrawString(gameFont, "seconds:" + gameTime.TotalGameTime.ToString(), new Vector2(50, 50), Color.White);
            fps.Draw(gameTime,spriteBatch,gameFont);
            spriteBatch.DrawString(gameFont, "status success:" + play[currentplay].success.ToString(), new Vector2(50, 100), Color.White);
        }
    }
}
