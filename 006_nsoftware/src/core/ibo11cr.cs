namespace nsoftware.core {
/// <summary>
/// Marks the owner of an aggregate reader (Ofxaggregate).
/// </summary>
internal interface ibo11cr {
}
}
