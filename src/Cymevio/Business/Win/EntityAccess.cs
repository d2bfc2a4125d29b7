namespace Cymevio.Business.Win
{
    /// <summary>
    /// The rights that guard work on project items.
    /// </summary>
    public enum EntityAccess
    {
        ReportDesign
    }
}
