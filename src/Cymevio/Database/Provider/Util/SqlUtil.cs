namespace Cymevio.Database.Provider.Util
{
    public static class SqlUtil
    {
        /// <summary>
        /// A name without the quotes of any database kind, so that a provider can quote it its own
        /// way: "[dbo].[Order Details]" becomes "dbo.Order Details".
        /// </summary>
        public static string NormalizeSqlName(string name)
        {
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = parts[i].Trim().Trim('[', ']', '"', '`');
            return string.Join(".", parts);
        }
    }
}
