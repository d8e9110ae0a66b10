namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// The kind of statement an OFX response holds.
    /// </summary>
    public enum OfxAcctType
    {
        Bank,
        CC,
        InvStmt
    }
}
