/*
 * Contract for turning raw text into its normalized form.
 */
namespace SpecFlowTfsLinker.Cleaner
{
    public interface ICleaner
    {
        string Clean(string statement);
    }
}
