namespace nsoftware.core {
/// <summary>
/// A native record referred to by pointer (NodeTable.Items). Its fields are not used by this
/// build, so it holds none.
/// </summary>
internal struct ibo11z {
}
/// <summary>
/// A native record referred to by pointer (NativeEntry.Items). Its fields are not used by this
/// build, so it holds none.
/// </summary>
internal struct ibo11a {
}
/// <summary>
/// The value of a TaggedEntry; not used by this build beyond its declaration.
/// </summary>
internal struct ibo11cc {
}
/// <summary>
/// The information record of a NativeEntry; not used by this build beyond its declaration.
/// </summary>
internal struct ibo11ci {
}
}
