/*
 * Drives the real game through GameDriver's fed keys and buttons to check the menus. Pause freezes
 * the video and changes difficulty, the tutorial judges prompts, the Deaths list plays only
 * unlocked deaths, and minus shrinks the picture about its centre. Each test has its own driver,
 * so settings start fresh.
 */
extern alias game;
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using VideoPlayer = game::Microsoft.Xna.Framework.Media.VideoPlayer;

namespace Hell_s_House.Tests
{
    public class MenuTests
    {
        [Fact]
        public void PauseStopsTheGameAndChangesTheDifficulty()
        {
            using (GameDriver game = new GameDriver())
            {
                GameplayScreen screen = game.StartGame();
                VideoPlayer vp = GameDriver.Get<VideoPlayer>(screen, "vp");
                game.Press(Keys.Escape);
                PauseMenuScreen pause = game.WaitFor<PauseMenuScreen>();
                // The position is read once the pause menu is active. The next 30 frames move the
                // test clock 480 ms, so an unchanged position shows the player is really paused.
                TimeSpan position = vp.PlayPosition;
                game.Step(30);
                Assert.Equal(MediaState.Paused, vp.State);
                Assert.Equal(position, vp.PlayPosition);

                game.Press(Keys.Down);
                // Enter on the second entry changes the difficulty; one change must give Normal
                // and update the entry's text in place.
                game.Press(Keys.Enter);
                Assert.Equal(GameDifficulty.Normal, game.Manager.settings.gameDifficulty);
                Assert.Equal("Difficulty: Normal", GameDriver.Entries(pause)[1]);

                game.Press(Keys.Escape);
                // Escape closes the pause menu; once the gameplay screen is last again, one more
                // step lets it become active and resume the video.
                game.StepUntil(() => game.Manager.GetScreens().Last() == screen);
                game.Step();
                Assert.True(screen.IsActive);
                Assert.Equal(MediaState.Playing, vp.State);
                Assert.Equal(2f, GameDriver.Get<float>(screen, "difvar"));

                game.Press(Buttons.Start);
                game.WaitFor<PauseMenuScreen>();
                game.Press(Keys.Up);
                game.Press(Keys.Enter);
                game.WaitFor<MainMenuScreen>();
            }
        }

        [Fact]
        public void TutorialJudgesPromptsAndBackShowsTheMainMenu()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Press(Keys.Enter);
                game.WaitFor<MainMenuScreen>();
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                TutorialScreen tutorial = game.WaitFor<TutorialScreen>();
                // NextPressable steps until the oldest prompt overlaps the marker, so its own
                // button is pressed inside the window.
                game.Press(game.NextPressable(tutorial).button);
                Assert.True(GameDriver.Get<bool>(tutorial, "right"));

                // With a second button in the same update, only the first read (A before B) is judged.
                Buttons shown = game.NextPressable(tutorial).button;
                // For example, if shown is B, the pad reads A|B, A is taken first and the answer
                // is wrong; if shown is A, it is right.
                game.Press(shown | GameDriver.Other(shown));
                Assert.Equal(shown == Buttons.A, GameDriver.Get<bool>(tutorial, "right"));

                game.Press(Buttons.Back);
                Assert.NotNull(game.Top<MainMenuScreen>());
                // Top skips exiting screens, so the main menu counts as top while the tutorial is
                // still listed in the manager.
                Assert.Contains(tutorial, game.Manager.GetScreens());
            }
        }

        [Fact]
        public void OnlyUnlockedDeathsPlay()
        {
            // gamefinishedonce adds the Deaths entry, and death3 unlocks only the fourth death.
            string settings = "<Settings><gamefinishedonce>true</gamefinishedonce><death3>true</death3></Settings>";
            using (GameDriver game = new GameDriver(settings))
            {
                game.Press(Keys.Enter);
                MainMenuScreen menu = game.WaitFor<MainMenuScreen>();
                Assert.Equal(new[] { "Play", "Tutorial", "Deaths", "Exit" }, GameDriver.Entries(menu));
                game.Press(Keys.Down);
                game.Press(Keys.Down);
                game.Press(Keys.Enter);
                DeathsScreen deaths = game.WaitFor<DeathsScreen>();
                Assert.Equal(new[] { "???", "???", "???", "Ghost" }, GameDriver.Entries(deaths).Take(4));

                game.Press(Keys.Enter);
                Assert.Null(GameDriver.Get<VideoPlayer>(deaths, "vp"));
                for (int i = 0; i < 3; i++)
                    game.Press(Keys.Down);
                game.Press(Keys.Enter);
                VideoPlayer vp = GameDriver.Get<VideoPlayer>(deaths, "vp");
                Assert.Equal(MediaState.Playing, vp.State);
                game.StepUntil(() => GameDriver.Get<VideoPlayer>(deaths, "vp") == null);
                // Once the screen drops vp, the kept player must report Stopped, meaning its
                // position reached the video's duration.
                Assert.Equal(MediaState.Stopped, vp.State);

                game.Press(Keys.Escape);
                Assert.Same(menu, game.Top<MainMenuScreen>());
            }
        }

        /// <summary>
        /// The edges of the video's blank grey frame in the back buffer.
        /// </summary>
        static Rectangle VideoArea(GameDriver game)
        {
            int width = game.Game.GraphicsDevice.PresentationParameters.BackBufferWidth;
            Color[] pixels = new Color[width * game.Game.GraphicsDevice.PresentationParameters.BackBufferHeight];
            game.Game.GraphicsDevice.GetBackBufferData(pixels);
            // Collects the index of every pixel that is exactly Color.Gray, the colour of the
            // video's blank frame.
            int[] grey = Enumerable.Range(0, pixels.Length).Where(i => pixels[i] == Color.Gray).ToArray();
            // Index i is column i % width and row i / width. With width 800, index 1650 is column
            // 50, row 2, and the smallest index lies in the top row.
            int left = grey.Min(i => i % width), top = grey.Min() / width;
            return new Rectangle(left, top, grey.Max(i => i % width) - left, grey.Max() / width - top);
        }

        [Fact]
        public void MinusShrinksThePicture()
        {
            using (GameDriver game = new GameDriver())
            {
                game.StartGame();
                game.Step(100);
                Rectangle full = VideoArea(game);
                game.Press(Keys.Subtract);
                Rectangle smaller = VideoArea(game);
                // Both sides must shrink to about 95%; for example, 800 pixels must become between
                // 752 and 768.
                Assert.InRange(smaller.Width / (double)full.Width, 0.94, 0.96);
                Assert.InRange(smaller.Height / (double)full.Height, 0.94, 0.96);
                Assert.InRange(smaller.Center.X - full.Center.X, -1, 1);
                Assert.InRange(smaller.Center.Y - full.Center.Y, -1, 1);
            }
        }
    }
}
