using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace SaveGameFree.Serializers
{
    /// <summary>
    /// Serialize to binary data
    /// </summary>
    public class BinarySerializer : ISerializer
    {
        /// <inheritdoc />
        /// <summary>
        /// Serialize an object to its binary representation and save it to a file.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="filePath">A file path where the serialized object should be saved.</param>
        public void Serialize(object obj, string filePath)
        {
            using (FileStream fs = File.Create(filePath))
            {
                try
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    bin.Serialize(fs, obj);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Deserialize an object from a file.
        /// </summary>
        /// <typeparam name="T">The type of object to deserialize to.</typeparam>
        /// <param name="filePath">The file to deserialize from. This file must be in binary format and be decodable into the type T.</param>
        /// <returns>The deserialized object or null if deserialization fails.</returns>
        public T Deserialize<T>(string filePath)
        {
            // Deserialize binary file
            T obj = default(T);
            using (FileStream fs = File.OpenRead(filePath))
            {
                try
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    obj = (T)bin.Deserialize(fs);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return obj;
        }
    }
}
