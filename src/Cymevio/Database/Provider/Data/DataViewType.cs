namespace Cymevio.Database.Provider.Data
{
    /// <summary>
    /// The views data can be shown in.
    /// </summary>
    public enum DataViewType
    {
        Grid,
        Default,
        Advanced,
        Advanced2,
        BsonDataViewer
    }
}
