namespace Cymevio.Business.Win
{
    /// <summary>
    /// The rights of whoever works in the program. The program keeps no users or roles, and
    /// nothing in it withholds a right, so each is held.
    /// </summary>
    public static class ECDData
    {
        public static bool HasPermission(EntityAccess access)
        {
            return true;
        }
    }
}
