/*
 * Numeric command ID that pairs with the command-set GUID to identify the package's menu command.
 */
namespace Microsoft.SpecFlowTfsLinker_Extension
{
    static class PkgCmdIDList
    {
        public const uint SpecFlowTfsLinker =0x100;
    };
}
