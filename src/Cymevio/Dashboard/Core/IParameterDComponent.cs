namespace Cymevio.Dashboard.Core
{
    /// <summary>
    /// A component that gives values to the queries of the others.
    /// </summary>
    public interface IParameterDComponent : IDComponent
    {
    }
}
