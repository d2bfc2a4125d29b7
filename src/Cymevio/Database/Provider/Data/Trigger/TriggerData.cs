/*
 * A table trigger known only by its name and Trigger kind.
 */
namespace Cymevio.Database.Provider.Data.Trigger
{
    public class TriggerData : DbBaseData
    {
        public TriggerData(string name) : base(name, DbObjectType.Trigger)
        {
        }
    }
}
