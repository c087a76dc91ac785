/*
 * Nut row whose dimension is built from the numeric size with an M prefix, so size 16 gives "M16";
 * all matching and merging comes from the base class.
 */
using Tekla.Structures.Model;
using ModulPlus.Utils;

namespace ModulPlus.Model
{
    internal class NutObject : DisplayObjectBase
    {
        public NutObject(InternalType internalType, BoltGroup bg, double size, string type, string standard, string finish, string grade, string description) : base(internalType, bg, "M" + size, type, standard, finish, grade, description)
        {
        }
    }
}
