/*
 * Turns numeric certificate error codes into message text for an exception built on ibo11bp,
 * filling the message lazily the first time bm is called. Codes not handled here are passed to the
 * base class's bm, and whatever dj holds afterwards is returned.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class CertificateException : ibo11bp
    {
        internal CertificateException(int code, ibo11n message)
            : base(code, message)
        {
        }
        /// <summary>
        /// Passing null as the message leaves dj unset, so bm later fills it in from the code
        /// alone.
        /// </summary>
        internal CertificateException(int code)
            : this(code, null)
        {
        }
        public override ibo11n bm()
        {
            // A message given at construction takes precedence, and the switch runs only while dj
            // is still null, so later calls return the text already stored.
            if (dj == null)
                switch (di)
                {
                    case 10270:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10271:
                        dj = ibo11n.a("The certificate store could not be opened.");
                        break;
                    case 10272:
                        dj = ibo11n.a("The certificate could not be found.");
                        break;
                    case 10273:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10274:
                        dj = ibo11n.a("Can't get certificate chain");
                        break;
                    case 10275:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10276:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10283:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10284:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10279:
                        dj = ibo11n.a("to implement");
                        break;
                    case 10280:
                        dj = ibo11n.a("The certificate could not be decoded");
                        break;
                    case 10281:
                        dj = ibo11n.a("Cannot find the security provider.");
                        break;
                    default:
                        // The base result is not assigned here, so the value returned below is
                        // whatever dj holds after this call.
                        base.bm();
                        break;
                }
            return dj;
        }
    }
}
