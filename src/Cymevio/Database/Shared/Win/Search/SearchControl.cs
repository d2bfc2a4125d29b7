using Cymevio.Database.Main.Controls;

namespace Cymevio.Database.Shared.Win.Search
{
    /// <summary>
    /// The search a dashboard shows: the data search of the current database.
    /// </summary>
    public class SearchControl : MainSearchControl
    {
    }
}
