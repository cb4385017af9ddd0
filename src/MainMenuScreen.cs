/*
 * Builds the main menu. Play and Tutorial replace every screen through a slow LoadingScreen, and
 * Deaths stacks its list on top of this menu. Exit and cancel both close the game.
 */
using Microsoft.Xna.Framework;

namespace Hell_s_House
{
    /// <summary>
    /// Play, Tutorial, Deaths (once the game has been finished) and Exit.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen(bool gamefinishedonce)
            : base("Main Menu")
        {
            MenuEntry playMenuEntry = new MenuEntry("Play");
            MenuEntry tutorialMenuEntry = new MenuEntry("Tutorial");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            playMenuEntry.Selected += PlayMenuEntrySelected;
            tutorialMenuEntry.Selected += TutorialMenuEntrySelected;
            // Exit goes through the overridden OnCancel, so the cancel button quits the game just
            // as this entry does.
            exitMenuEntry.Selected += OnCancel;
            MenuEntries.Add(playMenuEntry);
            MenuEntries.Add(tutorialMenuEntry);
            // Deaths is added before Exit, so Exit stays the last entry.
            if (gamefinishedonce)
            {
                MenuEntry deathsMenuEntry = new MenuEntry("Deaths");
                deathsMenuEntry.Selected += DeathsMenuEntrySelected;
                MenuEntries.Add(deathsMenuEntry);
            }
            MenuEntries.Add(exitMenuEntry);
        }

        void PlayMenuEntrySelected(object sender, PlayerIndex e)
        {
            // A slow load shows "Loading..." while all current screens, including this menu and
            // its background, transition off.
            LoadingScreen.Load(ScreenManager, true, e, new GameplayScreen());
        }

        void TutorialMenuEntrySelected(object sender, PlayerIndex e)
        {
            LoadingScreen.Load(ScreenManager, true, e, new TutorialScreen());
        }

        void DeathsMenuEntrySelected(object sender, PlayerIndex e)
        {
            // DeathsScreen is added directly on top without loading. The menu stays beneath it,
            // and the Deaths list's cancel exits back here.
            ScreenManager.AddScreen(new DeathsScreen(), e);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }
    }
}
