// A plain stand-in for the Infralution licensing library, which cannot be had; it never accepts
// a licence. Written from the program's calls.

namespace Infralution.Licensing
{
    /// <summary>
    /// Reads licences from licence files and checks product keys. This stand-in accepts none: it
    /// answers no licence (null) for every file and every key, whatever the parameters. It reads
    /// and writes no file.
    /// </summary>
    public class EncryptedLicenseProvider
    {
        /// <summary>
        /// Creates a provider.
        /// </summary>
        public EncryptedLicenseProvider()
        {
        }

        /// <summary>
        /// Gets the licence installed in <paramref name="licenseFile"/>.
        /// </summary>
        /// <param name="licenseParameters">The product's licence parameters (its public key).</param>
        /// <param name="licenseFile">The path of the licence file.</param>
        /// <returns>Always null: the stand-in accepts no licence file.</returns>
        public EncryptedLicense GetLicense(string licenseParameters, string licenseFile)
        {
            return null;
        }

        /// <summary>
        /// Checks a product key the user typed.
        /// </summary>
        /// <param name="licenseParameters">The product's licence parameters (its public key).</param>
        /// <param name="licenseKey">The key as typed.</param>
        /// <returns>Always null: the stand-in accepts no key.</returns>
        public EncryptedLicense ValidateLicenseKey(string licenseParameters, string licenseKey)
        {
            return null;
        }
    }
}
