/*
 * Numeric IDs that, combined with the command-set GUID, identify the package's four menu commands.
 */
namespace CodeXchange.CodeXchangeVS2010Addin
{
    static class PkgCmdIDList
    {
        public const uint cmdidCodeXchange = 0x101;
        public const uint cmdidInsertFromCodeXchange = 0x102;
        public const uint cmdidContributeToCodeXchange = 0x103;
        public const uint cmdidConnectToCodeXchange = 0x104;
    };
}
