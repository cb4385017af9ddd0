using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Hell_s_House
{
    /// <summary>
    /// The trial is over: Buy opens the marketplace for the player, Main Menu (and cancel) lead back
    /// to the main menu.
    /// </summary>
    class BuyScreen : MenuScreen
    {
        public BuyScreen()
            : base("Trial over")
        {
            MenuEntry buyMenuEntry = new MenuEntry("Buy");
            buyMenuEntry.Selected += BuyMenuEntrySelected;
            MenuEntries.Add(buyMenuEntry);
            AddMainMenuEntry();
        }

        void BuyMenuEntrySelected(object sender, PlayerIndex e)
        {
            Guide.ShowMarketplace(e);
        }
    }
}
