namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// Adds the transactions of one OFX statement to its target account, matching those already
    /// there.
    /// </summary>
    public interface IOFXImporterOutput
    {
        ImportStatistics BankAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo);

        ImportStatistics CCAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo);

        ImportStatistics InvAddMatchOrIgnore(OFXAccountInfo ofxAccountInfo);
    }
}
