/*
 * Starts the game on its splash screen, presses Enter and expects the main menu with Play,
 * Tutorial and Exit. The fed keyboard state is player one's, so player one must be the controlling
 * player.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Hell_s_House.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashTakesAPressAndTheMainMenuShows()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Step(10);
                Assert.NotNull(game.Top<Splashscreen>());
                game.Press(Keys.Enter);
                MainMenuScreen menu = game.WaitFor<MainMenuScreen>();
                Assert.Equal(new[] { "Play", "Tutorial", "Exit" }, GameDriver.Entries(menu));
                Assert.Equal(Microsoft.Xna.Framework.PlayerIndex.One, menu.ControllingPlayer);
            }
        }
    }
}
