/*
 * Wraps one IPv4 TCP socket behind virtual methods that forward to the matching Socket calls, so a
 * subclass can change how bytes are sent and received. The socket is made on first use. a4 closes
 * it and drops it, and the next call makes a fresh one, so the same wrapper can connect again.
 * owner is only stored.
 */
namespace nsoftware.core {
using System;
using System.Net;
using System.Net.Sockets;
/// <summary>
/// A TCP socket with virtual members, so a secure channel (ibo11bz) can sit in between:
/// au/a0 connect, av/a1 receive, ay/a2 send, ax send at once, aw connected, az option,
/// a3 shut down, a4 close.
/// </summary>
internal class ibo11j {
    private object owner;
    private Socket socket;
    public ibo11j(object owner) {
        this.owner = owner;
    }
    /// <summary>
    /// Creates the socket lazily, and every forwarding method goes through here. aw, a3 and a4 read
    /// the field directly, so they never create a socket.
    /// </summary>
    private Socket Socket {
        get {
            if (this.socket == null) {
                this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            return this.socket;
        }
    }
    public virtual IAsyncResult au(EndPoint endPoint, AsyncCallback callback, object state) {
        return this.Socket.BeginConnect(endPoint, callback, state);
    }
    public virtual void a0(IAsyncResult result) {
        this.Socket.EndConnect(result);
    }
    public virtual IAsyncResult av(byte[] buffer, int offset, int size, SocketFlags flags, AsyncCallback callback, object state) {
        return this.Socket.BeginReceive(buffer, offset, size, flags, callback, state);
    }
    public virtual int a1(IAsyncResult result) {
        return this.Socket.EndReceive(result);
    }
    public virtual IAsyncResult ay(byte[] buffer, int offset, int size, SocketFlags flags, AsyncCallback callback, object state) {
        return this.Socket.BeginSend(buffer, offset, size, flags, callback, state);
    }
    public virtual void a2(IAsyncResult result) {
        this.Socket.EndSend(result);
    }
    public virtual int ax(byte[] buffer, int offset, int size, SocketFlags flags) {
        return this.Socket.Send(buffer, offset, size, flags);
    }
    public virtual bool aw() {
        return this.socket != null && this.socket.Connected;
    }
    public virtual void az(SocketOptionLevel level, SocketOptionName name, object value) {
        this.Socket.SetSocketOption(level, name, value);
    }
    public virtual void a3(SocketShutdown how) {
        if (this.socket != null && this.socket.Connected) {
            this.socket.Shutdown(how);
        }
    }
    /// <summary>
    /// The field is cleared before Close, so aw reports false at once and the next use builds a new
    /// socket instead of touching the closed one.
    /// </summary>
    public virtual void a4() {
        if (this.socket != null) {
            Socket closing = this.socket;
            this.socket = null;
            closing.Close();
        }
    }
}
}
