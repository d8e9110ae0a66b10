/*
 * Expands a stored template that is built up with a(text). A '~' starts a name that runs to the
 * next '~' and is replaced by the argument it indexes, and '~~' gives one literal '~'.
 */
namespace nsoftware.core {
using nsoftware.core.j2cs;
internal class ibo11bk {
    private char escapeChar;
    private ibo11g template = new ibo11g();
    public ibo11bk() {
        this.escapeChar = '~';
    }
    public int a(nsoftware.core.j2cs.ibo11n text) {
        int result = this.template.a(text);
        return result;
    }
    public void a(ibo11g output, nsoftware.core.j2cs.ibo11n[] arguments, int count, bool clear) {
        int position = 0;
        if(clear) {
            output.a();
        }
        ibo11g name = new ibo11g();
        while (position < this.template.b()) {
            char current = this.template.a(position++);
            if (current == this.escapeChar) {
                // Peeking past the end yields '\0', so a '~' that is the last byte is never read
                // as a doubled escape.
                if (this.template.a(position) == this.escapeChar) {
                    output.a(this.template.a(position++));
                }
                else {
                    name.a();
                    while (position < this.template.b() && this.template.a(position++) != this.escapeChar) {
                        name.a(this.template.a(position - 1));
                    }
                    // If the template ends inside a name, the name text is written without its
                    // escape, so "~12" gives "12"; a lone final '~' has an empty name and writes
                    // nothing.
                    if (position == this.template.b() && (this.template.a(position - 1) != this.escapeChar || name.b() == 0)) {
                        output.e(name.c());
                    }
                    else {
                        // d() parses the name as an integer and gives 0 for anything else, so
                        // "~x~" inserts arguments[0].
                        int index = name.d();
                        output.e(arguments[index]);
                    }
                }
            }
            else {
                output.a(current);
            }
        }
    }
}
}
