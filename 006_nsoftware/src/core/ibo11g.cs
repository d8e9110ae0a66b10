/*
 * Growable byte string over ibo11b5. Text and characters are appended, then read back as text, as
 * a single character or as an integer. Characters are stored one byte each, and each int-returning
 * mutator returns 0.
 */
namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
internal class ibo11g {
    private ibo11b5 buffer;
    public ibo11g() {
        this.buffer = new ibo11b5();
    }
    public int e(nsoftware.core.j2cs.ibo11n text) {
        if (text != null) {
            this.buffer.e(text.d());
        }
        return 0;
    }
    public int c(int value) {
        this.buffer.e(ibo11b3.a(nsoftware.core.j2cs.ibo11n.a("" + value)));
        return 0;
    }
    public int a(nsoftware.core.j2cs.ibo11n text) {
        if (text == null) {
            text = nsoftware.core.j2cs.ibo11n.a("");
        }
        this.buffer.a(ibo11b3.a(text));
        return 0;
    }
    public int a(char value) {
        // The cast keeps only the low 8 bits, so a char above 255 is not preserved.
        this.buffer.d((int)(byte)value);
        return 0;
    }
    public bool d(nsoftware.core.j2cs.ibo11n text) {
        // Null is treated as empty here, in c(text) and in a(text).
        if (text == null) {
            text = nsoftware.core.j2cs.ibo11n.a("");
        }
        bool result = this.c().c(nsoftware.core.j2cs.ibo11n.a(text));
        return result;
    }
    public bool c(nsoftware.core.j2cs.ibo11n text) {
        if (text == null) {
            text = nsoftware.core.j2cs.ibo11n.a("");
        }
        bool result = this.c().b(nsoftware.core.j2cs.ibo11n.a(text));
        return result;
    }
    public int b(nsoftware.core.j2cs.ibo11n text) {
        int result = this.c().f(nsoftware.core.j2cs.ibo11n.a(text));
        return result;
    }
    public nsoftware.core.j2cs.ibo11n c() {
        nsoftware.core.j2cs.ibo11n result = ibo11b3.b(this.buffer.d());
        return result;
    }
    public int a() {
        this.buffer.b();
        return 0;
    }
    public int b() {
        int length = this.buffer.a();
        return length;
    }
    /// <summary>
    /// Returns 0 when the content is empty or not an integer: "12" gives 12, "x" gives 0.
    /// </summary>
    public int d() {
        try {
            return int.Parse(nsoftware.core.j2cs.ibo11n.a(this.c()));
        }
        catch (global::System.Exception) {
            return 0;
        }
    }
    public nsoftware.core.j2cs.ibo11n b(int start) {
        nsoftware.core.j2cs.ibo11n result;
        // A start outside the content gives empty text instead of failing.
        if(start < 0 || start >= this.b()) {
            result = nsoftware.core.j2cs.ibo11n.a("");
        }
        else {
            result = ibo11b3.b(this.buffer.c(start));
        }
        return result;
    }
    public char a(int index) {
        char result;
        // Past the end this returns '\0', which lets callers peek one byte beyond the content.
        if(index >= this.buffer.a()) {
            result = '\0';
        }
        else {
            result = (char)this.buffer.b(index);
        }
        return result;
    }
    public int d(int start) {
        // start is clamped to the length before buffer.c(start) becomes the new content.
        if(start > this.buffer.a()) {
            start = this.buffer.a();
        }
        this.buffer.a(this.buffer.c(start));
        return 0;
    }
}
}
