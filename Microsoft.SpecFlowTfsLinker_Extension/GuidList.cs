/*
 * Holds the package and command-set GUIDs; the strings feed attributes needing constants, and the
 * parsed Guid identifies the menu command set.
 */
using System;

namespace Microsoft.SpecFlowTfsLinker_Extension
{
    static class GuidList
    {
        public const string guidSpecFlowTfsLinker_ExtensionPkgString = "0e8be000-45ef-491d-8960-7fbf5e6e3e59";
        public const string guidSpecFlowTfsLinker_ExtensionCmdSetString = "ae0e2241-947a-4b8c-8ca7-8dd2366acca6";

        public static readonly Guid guidSpecFlowTfsLinker_ExtensionCmdSet = new Guid(guidSpecFlowTfsLinker_ExtensionCmdSetString);
    };
}
