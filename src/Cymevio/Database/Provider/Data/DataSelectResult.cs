using System;

namespace Cymevio.Database.Provider.Data
{
    /// <summary>
    /// What a select gave back, with the id under which the provider knows it.
    /// </summary>
    public class DataSelectResult
    {
        public DataSelectResult()
        {
            Id = Guid.NewGuid();
        }

        public object Data { get; set; }
        public Guid Id { get; set; }
    }
}
