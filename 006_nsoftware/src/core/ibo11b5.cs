namespace nsoftware.core {
using System;
/// <summary>
/// A growable byte buffer.
/// </summary>
internal class ibo11b5 {
    private byte[] data = new byte[64];
    private int length = 0;
    public ibo11b5() {
    }
    /// <summary>
    /// Number of bytes held.
    /// </summary>
    public int a() {
        return this.length;
    }
    /// <summary>
    /// Replaces the content with a copy of bytes (null empties the buffer).
    /// </summary>
    public void a(byte[] bytes) {
        this.length = 0;
        this.e(bytes);
    }
    /// <summary>
    /// Empties the buffer.
    /// </summary>
    public void b() {
        this.length = 0;
    }
    /// <summary>
    /// The byte at index, as 0 to 255.
    /// </summary>
    public int b(int index) {
        if (index < 0 || index >= this.length) {
            throw new IndexOutOfRangeException();
        }
        return this.data[index];
    }
    /// <summary>
    /// A copy of the bytes from start to the end.
    /// </summary>
    public byte[] c(int start) {
        if (start < 0) {
            start = 0;
        }
        if (start > this.length) {
            start = this.length;
        }
        byte[] tail = new byte[this.length - start];
        Array.Copy(this.data, start, tail, 0, tail.Length);
        return tail;
    }
    /// <summary>
    /// A copy of all bytes.
    /// </summary>
    public byte[] d() {
        return this.c(0);
    }
    /// <summary>
    /// Appends one byte (the low 8 bits of value).
    /// </summary>
    public void d(int value) {
        this.Reserve(1);
        this.data[this.length++] = (byte)value;
    }
    /// <summary>
    /// Appends bytes; null appends nothing.
    /// </summary>
    public void e(byte[] bytes) {
        if (bytes == null || bytes.Length == 0) {
            return;
        }
        this.Reserve(bytes.Length);
        Array.Copy(bytes, 0, this.data, this.length, bytes.Length);
        this.length += bytes.Length;
    }
    private void Reserve(int extra) {
        if (this.length + extra > this.data.Length) {
            int size = Math.Max(this.data.Length * 2, this.length + extra);
            byte[] grown = new byte[size];
            Array.Copy(this.data, grown, this.length);
            this.data = grown;
        }
    }
}
}
