// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE), which MonoGame does not have.
// It answers unpaid: the game stays a trial, and only a test's own call sets IsTrialMode.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>
        /// There is no marketplace here: nothing is bought and the trial stays in force.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    /// <summary>
    /// One local profile, signed in on PlayerIndex.One; the other pads have none.
    /// </summary>
    public class SignedInGamerCollection
    {
        readonly Gamer localProfile = new Gamer();

        public Gamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? localProfile : null; }
        }
    }
}
