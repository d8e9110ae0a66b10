/*
 * Declares an accessor contract holding two ibo11n references, a byte array and three integers,
 * with three flag queries and a raw native handle, plus two structs that pair an int tag with a
 * value.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core{
  unsafe internal interface IStateHolder : ibo11ct{
    unsafe void SetPrimary(ibo11n A_0);
    ibo11n GetPrimary();
    void SetData(byte[] A_0);
    byte[] GetData();
    unsafe void SetSecondary(ibo11n A_0);
    ibo11n GetSecondary();
    void SetFirstValue(int A_0);
    int GetFirstValue();
    void SetSecondValue(int A_0);
    int GetSecondValue();
    void SetThirdValue(int A_0);
    int GetThirdValue();
    bool HasFirstFlag();
    bool HasSecondFlag();
    bool HasThirdFlag();
    /// <summary>
    /// The double pointer lets a caller read or overwrite the handle slot itself, not just the
    /// handle's value.
    /// </summary>
    unsafe void** GetNativeHandle();
  }

  unsafe internal struct TaggedEntry{
    internal int Tag; 
    internal ibo11cc Value;
  }

  unsafe internal struct NativeEntry{
    internal int Tag; 
    internal ibo11ci Info; 
    internal int Count; 
    internal ibo11a** Items;
    internal void* Data;
  }
}
