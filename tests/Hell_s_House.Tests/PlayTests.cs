/*
 * Checks play: judging of prompts and lives in the first window, the Shot video sequence on a test
 * clock, a death saved to disk, the trial stopping at shot five, and the Hellish ending.
 * Guide.IsTrialMode and VideoPlayer.Clock are static, so tests that change them restore them in
 * finally.
 */
extern alias game;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Video = game::Microsoft.Xna.Framework.Media.Video;
using VideoPlayer = game::Microsoft.Xna.Framework.Media.VideoPlayer;

namespace Hell_s_House.Tests
{
    public class PlayTests
    {
        [Fact]
        public void PromptsAreJudgedInTheFirstWindow()
        {
            using (GameDriver game = new GameDriver())
            {
                GameplayScreen screen = game.StartGame();
                Assert.Equal(1, GameDriver.Get<int>(screen, "currentplay"));
                // After 27.9 s skipped and one 16 ms step there is no prompt; within ten more
                // steps (160 ms) one appears, so prompts start about 28 s into this shot's video.
                game.Skip(27.9);
                game.Step();
                Assert.Empty(GameDriver.Prompts(screen));
                game.Step(10);
                Assert.NotEmpty(GameDriver.Prompts(screen));

                game.Press(game.NextPressable(screen).button);
                Assert.True(GameDriver.Get<bool>(screen, "right"));
                Assert.Equal(3, GameDriver.Get<int>(screen, "life"));

                // Pressed in the update that carries it past the marker: one miss, not two.
                game.Press(game.NextPressable(screen).button, 1300);
                Assert.Equal(2, GameDriver.Get<int>(screen, "life"));

                // Every other button in one update: the prompt is judged wrong once.
                Buttons all = Buttons.A | Buttons.B | Buttons.X | Buttons.Y;
                // Removing the prompt's own button presses the other three; for example, X shown
                // gives A|B|Y, and life goes from 2 to 1.
                game.Press(all & ~game.NextPressable(screen).button);
                Assert.False(GameDriver.Get<bool>(screen, "right"));
                Assert.Equal(1, GameDriver.Get<int>(screen, "life"));

                // Pressed before it reaches the marker: a miss.
                game.StepUntil(() => GameDriver.Prompts(screen).Count > 0 && !GameDriver.Prompts(screen)[0].ispressable && !GameDriver.Prompts(screen)[0].destroyme);
                // This prompt is new and not yet pressable, so pressing its button takes the last
                // life, 1 to 0.
                game.Press(GameDriver.Prompts(screen)[0].button);
                Assert.Equal(0, GameDriver.Get<int>(screen, "life"));
            }
        }

        [Fact]
        public void ShotsFollowTheirVideos()
        {
            TestClock clock = new TestClock();
            // There is no GameDriver here, so the test installs its own clock and restores the
            // system clock in finally.
            VideoPlayer.Clock = clock;
            try
            {
                Video ok = new Video(TimeSpan.FromSeconds(3), null), play = new Video(TimeSpan.FromSeconds(20), null),
                      failed = new Video(TimeSpan.FromSeconds(3), null);
                VideoPlayer vp = new VideoPlayer();
                // Moves the clock by ms, updates the shot, then plays its currentvideo if it
                // changed, so a new video starts at position zero.
                Func<Shot, long, Shot> at = (shot, ms) =>
                {
                    clock.Now += ms;
                    shot.Update(new GameTime(), vp);
                    if (vp.Video != shot.currentvideo)
                        vp.Play(shot.currentvideo);
                    return shot;
                };

                Shot cut = new Shot(ok);
                vp.Play(cut.currentvideo);
                Assert.False(at(cut, 2999).nextvideo);
                // A one-video shot flags nextvideo exactly at its 3 s duration; 2999 ms is too
                // early.
                Assert.True(at(cut, 1).nextvideo);

                // ok leads in for 3 s, then play runs with a window of 5–15 s. isgametime turns on
                // 5000 ms into play and stop comes at 15000 ms (5000 + 10000) while isgametime
                // holds. nextvideo comes at play's 20 s end.
                Shot window = new Shot(ok, play, failed, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(15), 3);
                vp.Play(window.currentvideo);
                Assert.Same(play, at(window, 3000).currentvideo);
                Assert.False(at(window, 4999).isgametime);
                Assert.True(at(window, 1).isgametime);
                Assert.False(window.stop);
                Assert.True(at(window, 10000).stop);
                Assert.True(window.isgametime);
                Assert.True(at(window, 5000).nextvideo);

                // With no lead-in and success false, 1000 ms into the window switches to failed.
                // Its 3 s end gives gameover, not nextvideo.
                Shot dying = new Shot(play, failed, TimeSpan.Zero, TimeSpan.FromSeconds(15), 3);
                vp.Play(dying.currentvideo);
                dying.success = false;
                Assert.Same(failed, at(dying, 1000).currentvideo);
                Assert.False(dying.isgametime);
                Assert.False(at(dying, 2999).gameover);
                Assert.True(at(dying, 1).gameover);
                Assert.False(dying.nextvideo);

                // This shot reports lastshot and has no failed video. A miss keeps play running,
                // and nextvideo comes at its end: 1000 + 19000 ms = 20 s.
                Shot last = new Shot(play, TimeSpan.Zero, TimeSpan.FromSeconds(15), 12);
                vp.Play(last.currentvideo);
                last.success = false;
                Assert.True(last.lastshot);
                Assert.Same(play, at(last, 1000).currentvideo);
                Assert.True(at(last, 19000).nextvideo);
            }
            finally
            {
                VideoPlayer.Clock = TimeProvider.System;
            }
        }

        [Fact]
        public void LosingEveryLifePlaysTheDeathAndSavesIt()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartGame();
                // With no input after the 28 s skip, prompts go unpressed in 50 ms steps until the
                // game-over screen shows.
                game.Skip(28);
                GameOverScreen over = null;
                game.StepUntil(() => (over = game.Top<GameOverScreen>()) != null, 50);
                Assert.True(game.Manager.settings.death0);
                Assert.False(game.Manager.settings.death1);
                // A fresh StorageManager reads the same file, because the driver pointed
                // XDG_CONFIG_HOME at its own folder.
                Assert.True(new StorageManager().settings.death0);
                Assert.Contains("<death0>true</death0>", File.ReadAllText(game.SettingsFile));

                game.Press(Keys.Escape);
                game.WaitFor<MainMenuScreen>();
            }
        }

        /// <summary>
        /// Each skip ends the video playing, so the shots go by without a game window.
        /// </summary>
        static void SkipShots(GameDriver game, Func<bool> until)
        {
            game.StepUntil(() =>
            {
                game.Skip(200);
                return until();
            });
        }

        [Fact]
        public void TheTrialEndsAtTheFifthShot()
        {
            using (GameDriver game = new GameDriver())
            {
                // This is set only in memory, so the assertion below shows that reaching the buy
                // screen clears it.
                game.Manager.settings.gamefinishedonce = true;
                GameplayScreen screen = game.StartGame();
                SkipShots(game, () => game.Top<BuyScreen>() != null);
                Assert.Equal(5, GameDriver.Get<int>(screen, "currentplay"));
                Assert.False(game.Manager.settings.gamefinishedonce);
                game.WaitFor<BuyScreen>();
                game.Press(Buttons.A);
                // The shown Guide never clears IsTrialMode itself, so the trial stays in force
                // after A on the buy screen.
                Assert.True(Guide.IsTrialMode);
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                game.WaitFor<MainMenuScreen>();
            }
        }

        [Fact]
        public void FinishingOnHellishShowsTheCreditsAndUnlocksEveryDeath()
        {
            // Out of trial the game runs past shot five; the flag is static, so finally restores
            // it for later tests.
            Guide.IsTrialMode = false;
            try
            {
                using (GameDriver game = new GameDriver())
                {
                    game.Manager.settings.gameDifficulty = GameDifficulty.Hellish;
                    GameplayScreen screen = game.StartGame();
                    SkipShots(game, () => game.Top<CreditsScreen>() != null);
                    // The good ending was appended after the last shot and endintro.
                    Assert.Equal(17, GameDriver.Get<List<Shot>>(screen, "play").Count);
                    Settings saved = new StorageManager().settings;
                    Assert.True(saved.gamefinishedonce);
                    FieldInfo[] flags = typeof(Settings).GetFields().Where(f => f.Name.StartsWith("death")).ToArray();
                    // Reflection reads the public fields whose names start with "death" from the
                    // saved settings; 13 of them must be true.
                    Assert.Equal(13, flags.Count(f => (bool)f.GetValue(saved)));

                    game.WaitFor<CreditsScreen>();
                    game.Press(Keys.Enter);
                    Assert.Contains("Deaths", GameDriver.Entries(game.WaitFor<MainMenuScreen>()));
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
