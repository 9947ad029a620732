/*
 * Makes a deep copy by serializing an object into a memory stream and deserializing it back.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public static class ObjectCopier
{
    public static T Clone<T>(T source)
    {
        // Checks the declared type T, not the runtime type of source.
        if (!typeof(T).IsSerializable) { throw new ArgumentException("The type must be serializable.", "source"); }

        // Don't serialize a null object, simply return the default for that object
        if (System.Object.ReferenceEquals(source, null)) { return default(T); }

        IFormatter formatter = new BinaryFormatter();
        Stream stream = new MemoryStream();
        using (stream)
        {
            formatter.Serialize(stream, source);
            // Rewinds the stream so deserialization reads from the start of the written data.
            stream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(stream);
        }
    }
}
