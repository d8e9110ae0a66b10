// A plain stand-in for the Infralution licensing library, which cannot be had; it never accepts
// a licence. Written from the program's calls.

namespace Infralution.Licensing
{
    /// <summary>
    /// A licence read from a licence file or made from a product key. Only the library makes
    /// licences, and this stand-in never does: <see cref="EncryptedLicenseProvider"/> answers no
    /// licence for every file and key, so the program never holds one.
    /// </summary>
    public class EncryptedLicense
    {
        private readonly string productInfo;

        /// <summary>
        /// Made only inside the library; nothing in this stand-in calls it.
        /// </summary>
        /// <param name="productInfo">The product information the key carries.</param>
        internal EncryptedLicense(string productInfo)
        {
            this.productInfo = productInfo;
        }

        /// <summary>
        /// The product information the key carries (old trial keys kept their expiry date here).
        /// </summary>
        public string ProductInfo
        {
            get { return productInfo; }
        }
    }
}
