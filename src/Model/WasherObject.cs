/*
 * Washer row built the same way as a nut row: the numeric dimension gets an M prefix, so 20
 * becomes "M20", and all matching and merging comes from the base class.
 */
using Tekla.Structures.Model;
using ModulPlus.Utils;

namespace ModulPlus.Model
{
    internal class WasherObject : DisplayObjectBase
    {
        public WasherObject(InternalType internalType, BoltGroup bg, double dim, string type, string standard, string finish, string grade, string description) : base(internalType, bg, "M" + dim, type, standard, finish, grade, description)
        {
        }
    }
}
