namespace Cymevio.Database.Provider.Data.Database
{
    /// <summary>
    /// Holds only a name and its kind.
    /// </summary>
    public class ProcedureData : DbBaseData
    {
        public ProcedureData(string name) : base(name, DbObjectType.Procedure)
        {
        }
    }
}
