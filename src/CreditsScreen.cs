namespace Hell_s_House
{
    /// <summary>
    /// After the ending; Main Menu, and cancel, lead back to the main menu.
    /// </summary>
    class CreditsScreen : MenuScreen
    {
        public CreditsScreen()
            : base("Thanks for playing")
        {
            AddMainMenuEntry();
        }
    }
}
