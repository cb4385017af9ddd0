namespace Hell_s_House
{
    /// <summary>
    /// What is kept between runs: the difficulty, whether the game has been finished, and which
    /// death scenes are unlocked.
    /// </summary>
    public class Settings
    {
        public GameDifficulty gameDifficulty = GameDifficulty.Easy;
        public bool gamefinishedonce;
        public bool death0, death1, death2, death3, death4, death5, death6, death7, death8, death9, death10, death11, death12;
    }
}
