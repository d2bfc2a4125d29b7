/*
 * Query languages: SQL, JSON and several script kinds, plus None for an unset type.
 */
namespace Cymevio.Business.Data.Query
{
    public enum NQueryType
    {
        SQL,
        JSON,
        CSScript,
        VBScript,
        FSScript,
        JSScript,
        RubyScript,
        PythonScript,
        None
    }
}
