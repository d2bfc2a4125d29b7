/*
 * Four named values with explicit numbers one through four, so zero is not a named value.
 */
namespace Cymevio.Database.Main
{
    public enum Names
    {
         SQL=1,Tables=2,Views=3,Maintenance=4
    }
}
