/*
 * Wraps any formatter that has a parameterless constructor behind a typed interface. Deserialize
 * casts the result to the requested type. The binary variant fixes the formatter to
 * BinaryFormatter.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace VELTEVIA.DataAccess.NativeModule
{
    public class GenericFormatter<F> : IGenericFormatter
        where F : IFormatter, new()
    {
        IFormatter m_Formatter;

        public GenericFormatter()
        {
            // One formatter instance is created per wrapper and reused for every call.
            this.m_Formatter = new F();
        }
        public T Deserialize<T>(Stream serializationStream)
        {
            // The cast throws an InvalidCastException when the stream holds a different type.
            return (T)m_Formatter.Deserialize(serializationStream);
        }

        public void Serialize<T>(Stream serializationStream, T graph)
        {
            m_Formatter.Serialize(serializationStream, graph);
        }
    }

    public class GenericBinaryFormatter : GenericFormatter<BinaryFormatter>
    {
    }
}
