/*
 * Holds one DALDemo Core instance, exposed only as an object field.
 */
namespace GalroTro.BLLDemo
{
    public class GalroTroCoreClr
    {
        public readonly object dalClassObj = new GalroTro.DALDemo.Core();
    }
}
