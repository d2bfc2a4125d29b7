/*
 * Holds a database object's name and its kind; the kind is fixed at construction.
 */
namespace Cymevio.Database.Provider.Data
{
    /// <summary>
    /// An object of a database, by name.
    /// </summary>
    public class DbBaseData
    {
        public DbBaseData(string name, DbObjectType objectType)
        {
            Name = name;
            DbObjectType = objectType;
        }

        public string Name { get; set; }
        public DbObjectType DbObjectType { get; private set; }

        /// <summary>
        /// Gives only the name, so a list showing the object shows its name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
