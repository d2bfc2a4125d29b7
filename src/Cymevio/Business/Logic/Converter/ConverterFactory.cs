/*
 * Chooses the data converter for a provider: MySQL gets MySQLDataConverter and every other
 * provider type gets DefaultDataConverter. Both return the given data set as it is.
 */
using System;

namespace Cymevio.Business.Logic.Converter
{
    public class ConverterFactory
    {
        public static IDataConverter CreateDataConverter(Cymevio.Database.Provider.DatabaseProvider provider)
        {
            switch (provider.ProviderType)
            {
                case Cymevio.Database.Provider.ProviderType.MySQL:
                    {
                        return new MySQLDataConverter();
                    }
                default:
                    {
                        return new DefaultDataConverter();
                    }
            }
        }
    }
}
