/*
 * Names six gameplay phases, from init through win, lose, debug.
 */
namespace Hell_s_House
{
    enum gameplaystate { init, wave, fighting, win, lose,debug };
}
