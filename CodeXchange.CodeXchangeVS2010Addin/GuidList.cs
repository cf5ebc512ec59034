/*
 * Holds the package, command-set and tool-window GUID strings used by the attributes, plus the
 * command-set Guid that pairs with the IDs in PkgCmdIDList.
 */
using System;

namespace CodeXchange.CodeXchangeVS2010Addin
{
    static class GuidList
    {
        public const string guidCodeXchangeVS2010AddinPkgString = "a320e832-7f1f-4410-85cd-ca07e38320ee";
        public const string guidCodeXchangeVS2010AddinCmdSetString = "b0b84c23-3315-457c-b057-8457b5344521";
        public const string guidToolWindowPersistanceString = "216c337f-23c7-4e94-99c1-7ffc881d04f4";

        public static readonly Guid guidCodeXchangeVS2010AddinCmdSet = new Guid(guidCodeXchangeVS2010AddinCmdSetString);
    };
}
