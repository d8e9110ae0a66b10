/*
 * Subclass of ibo11b8 whose constructor passes the string "*" to the inherited d after base
 * construction.
 */
namespace nsoftware.core {
using nsoftware.core.j2cs;
internal class ibo11bh : ibo11b8 {
    public ibo11bh(object owner, object parent) : base(owner, parent)  {
        this.d(nsoftware.core.j2cs.ibo11n.a("*"));
    }
}
}
