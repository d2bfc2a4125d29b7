/*
 * Six values numbered implicitly from zero, Reports through DataEdit, in declaration order.
 */
namespace Cymevio.Database.Main
{
    public enum Support
    { 
        Reports,
        UserManagement,
        Procedure,
        Maintenance,
        Paging,
        DataEdit
    }
}
