namespace nsoftware.core {
using System;
using System.Threading;
/// <summary>
/// The asynchronous result the secure channel hands out for connect, receive and send. c marks
/// it complete.
/// </summary>
internal class ibo11a5 : IAsyncResult {
    private object state;
    private bool synchronous;
    private volatile bool completed;
    private ManualResetEvent waitHandle;
    public ibo11a5(object state) : this(state, false, false) {
    }
    public ibo11a5(object state, bool completedSynchronously, bool completed) {
        this.state = state;
        this.synchronous = completedSynchronously;
        this.completed = completed;
    }
    /// <summary>
    /// True once the operation has finished; setting it releases waiters.
    /// </summary>
    public bool c {
        get { return this.completed; }
        set {
            this.completed = value;
            lock (this) {
                if (value && this.waitHandle != null) {
                    this.waitHandle.Set();
                }
            }
        }
    }
    public object AsyncState {
        get { return this.state; }
    }
    public WaitHandle AsyncWaitHandle {
        get {
            lock (this) {
                if (this.waitHandle == null) {
                    this.waitHandle = new ManualResetEvent(this.completed);
                }
                return this.waitHandle;
            }
        }
    }
    public bool CompletedSynchronously {
        get { return this.synchronous; }
    }
    public bool IsCompleted {
        get { return this.completed; }
    }
}
}
