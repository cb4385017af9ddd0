/*
 * Keeps a list of entries and a selected index that wraps around. HandleInput moves the selection,
 * raises the chosen entry's Selected, or calls OnCancel. AddMainMenuEntry makes cancel reload the
 * menu background and main menu through a LoadingScreen instead of just exiting. Draw centres each
 * entry and slides it with the transition.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Hell_s_House
{
    /// <summary>
    /// A titled list of entries: up and down move, select raises the entry's Selected, cancel exits.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry = 0;
        string menuTitle;
        /// <summary>
        /// Set only by AddMainMenuEntry. It decides whether OnCancel loads the main menu or only
        /// exits this screen.
        /// </summary>
        bool cancelToMainMenu;

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void HandleInput(InputState input)
        {
            // The list must hold at least one entry, because the modulo divides by Count. Moving
            // up from the top wraps to the bottom: with 4 entries, (0 + 4 - 1) % 4 = 3.
            if (input.IsMenuUp(ControllingPlayer))
                selectedEntry = (selectedEntry + menuEntries.Count - 1) % menuEntries.Count;
            if (input.IsMenuDown(ControllingPlayer))
                selectedEntry = (selectedEntry + 1) % menuEntries.Count;

            PlayerIndex playerIndex;
            // Select is checked first, so a select and a cancel in the same update only select.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                menuEntries[selectedEntry].OnSelectEntry(playerIndex);
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
                OnCancel(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            if (cancelToMainMenu)
                LoadMainMenu(this, playerIndex);
            else
                ExitScreen();
        }

        /// <summary>
        /// This overload matches the Selected event, so an entry can be wired to cancel. It calls
        /// the virtual method, which means overrides such as MainMenuScreen's apply.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndex e)
        {
            OnCancel(e);
        }

        /// <summary>
        /// Loads the menu background and the main menu, with the chooser as controlling player.
        /// </summary>
        protected void LoadMainMenu(object sender, PlayerIndex e)
        {
            // The load is not marked slow, so no "Loading..." text is drawn. The new background
            // fades in over 0.5 s.
            LoadingScreen.Load(ScreenManager, false, e, new BackgroundScreen("menu", true, true),
                               new MainMenuScreen(ScreenManager.settings.gamefinishedonce));
        }

        /// <summary>
        /// Adds a Main Menu entry; cancel then leads to the main menu too.
        /// </summary>
        protected void AddMainMenuEntry()
        {
            MenuEntry mainMenuEntry = new MenuEntry("Main Menu");
            mainMenuEntry.Selected += LoadMainMenu;
            MenuEntries.Add(mainMenuEntry);
            cancelToMainMenu = true;
        }

        public override void Draw(GameTime gameTime)
        {
            // The entries slide in from the left and out to the right.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2) * (ScreenState == ScreenState.TransitionOn ? -256 : 512);
            int centre = ScreenManager.GraphicsDevice.Viewport.Width / 2;
            Vector2 position = new Vector2(0, 150);

            ScreenManager.SpriteBatch.Begin();
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Each entry is centred by its own measured width, then shifted by the offset.
                position.X = centre - ScreenManager.Font.MeasureString(menuEntries[i].Text).X / 2 + transitionOffset;
                // The highlight is shown only while the screen is active, so a menu that is
                // covered or exiting draws every entry white.
                menuEntries[i].Draw(this, position, IsActive && i == selectedEntry);
                position.Y += menuEntries[i].GetHeight(this);
            }
            Vector2 titleSize = ScreenManager.Font.MeasureString(menuTitle);
            // The origin at half the title's size centres it on (centre, 80) at 1.5× scale. It
            // moves a quarter of the offset the other way: 16 px down when the entries are 64 px
            // left.
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, menuTitle, new Vector2(centre, 80 - transitionOffset / 4),
                new Color(192, 192, 192) * TransitionAlpha, 0, titleSize / 2, 1.5f, 0, 0);
            ScreenManager.SpriteBatch.End();
        }
    }
}
