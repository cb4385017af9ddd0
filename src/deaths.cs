/*
 * Lists thirteen death kinds, numbered from zero in declared order.
 */
namespace Hell_s_House
{
    public enum deaths { Doll, Tv, Portrait, Ghost, Curtains, Bathroom, Earthquake, Granny, Mirror, Beneath, Monster, Bed, Lost };
}
