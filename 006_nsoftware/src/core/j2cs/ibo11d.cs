namespace nsoftware.core.j2cs {
using System.IO;
/// <summary>
/// A file written as bytes (a Java-style FileOutputStream). Errors surface as IOException.
/// </summary>
internal class ibo11d {
    private FileStream stream;
    /// <summary>
    /// Opens path for writing; append keeps the existing content, otherwise the file is replaced.
    /// </summary>
    public ibo11d(string path, bool append) {
        this.stream = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
    }
    /// <summary>
    /// Writes all bytes; null writes nothing.
    /// </summary>
    public void a(byte[] data) {
        if (data != null) {
            this.a(data, 0, data.Length);
        }
    }
    public void a(byte[] data, int offset, int count) {
        if (this.stream == null) {
            throw new IOException("The file is closed.");
        }
        this.stream.Write(data, offset, count);
    }
    /// <summary>
    /// Closes the file; closing twice does nothing.
    /// </summary>
    public void d() {
        if (this.stream != null) {
            FileStream closing = this.stream;
            this.stream = null;
            closing.Close();
        }
    }
}
}
