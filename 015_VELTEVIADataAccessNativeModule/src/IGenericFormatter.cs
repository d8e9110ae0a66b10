using System.IO;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// A formatter that serializes and deserializes typed object graphs.
    /// </summary>
    public interface IGenericFormatter
    {
        T Deserialize<T>(Stream serializationStream);

        void Serialize<T>(Stream serializationStream, T graph);
    }
}
