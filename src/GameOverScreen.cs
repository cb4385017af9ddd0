namespace Hell_s_House
{
    /// <summary>
    /// Shown on the game-over background; Main Menu, and cancel, lead back to the main menu.
    /// </summary>
    class GameOverScreen : MenuScreen
    {
        public GameOverScreen()
            : base("Game Over")
        {
            AddMainMenuEntry();
        }
    }
}
