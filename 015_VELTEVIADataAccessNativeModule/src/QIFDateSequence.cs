namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// The order of month, day and year in a QIF file's dates. The importer tries the values 0, 1
    /// and 2 in turn.
    /// </summary>
    public enum QIFDateSequence
    {
        MDY,
        DMY,
        YMD
    }
}
