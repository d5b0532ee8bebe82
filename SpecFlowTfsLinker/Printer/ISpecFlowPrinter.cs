/*
 * Contract for objects that render their content as text.
 */
namespace SpecFlowTfsLinker.Printer
{
    public interface ISpecFlowPrinter
    {
        string Print();
    }
}
