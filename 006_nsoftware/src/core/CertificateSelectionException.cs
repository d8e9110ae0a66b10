/*
 * Adds a message for code 10144 on top of the certificate codes, handing every other code to
 * CertificateException.bm and from there to its base.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class CertificateSelectionException : CertificateException
    {
        internal CertificateSelectionException(int code, ibo11n message)
            : base(code, message)
        {
        }
        public override ibo11n bm()
        {
            // As in the parent class, a message passed to the constructor is returned unchanged.
            if (dj == null)
                switch (di)
                {
                    case 10144:
                        dj = ibo11n.a("No certificate selected.  Please select a certificate first.");
                        break;
                    default:
                        base.bm();
                        break;
                }
            return dj;
        }
    }
}
