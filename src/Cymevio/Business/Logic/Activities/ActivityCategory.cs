/*
 * Two activity categories; Common is the enum's default value, 0.
 */
namespace Cymevio.Business.Logic.Activities
{
    public enum ActivityCategory
    {
        Common,
        ETL
    }
}
