/*
 * Three editing states: New, Edit, and None for neither.
 */
namespace Cymevio.Database.Main.Logic
{
    public enum Mode
    {
        New,
        Edit,
        None,
    }
}
