/*
 * Lists four difficulty levels, numbered one through four, Easy to Hellish.
 */
namespace Hell_s_House
{
    public enum GameDifficulty { Easy = 1, Normal, Hard, Hellish };
}
