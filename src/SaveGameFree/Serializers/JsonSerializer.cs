using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace SaveGameFree.Serializers
{
    /// <summary>
    /// Serialize to Json data
    /// </summary>
    public class JsonSerializer : ISerializer
    {
        /// <inheritdoc />
        /// <summary>
        /// Serialize an object to Json representation and save it to a file.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="filePath">A file path where the serialized object should be saved.</param>
        public void Serialize(object obj, string filePath)
        {
            string json = JsonUtility.ToJson(obj);
            try
            {
					byte[] bytesToEncode = Encoding.UTF8.GetBytes(json);
					json = Convert.ToBase64String(bytesToEncode);
                    File.WriteAllText(filePath, json);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Deserialize an object from a Json file.
        /// </summary>
        /// <typeparam name="T">The type of object to deserialize to.</typeparam>
        /// <param name="filePath">The file to deserialize from. This file must be in Json format and be decodable into the type T.</param>
        /// <returns>The deserialized object or null if deserialization fails.</returns>
        public T Deserialize<T>(string filePath)
        {
            try
            {
                string json = File.ReadAllText(filePath);
				byte[] decodedBytes = Convert.FromBase64String(json);
				json = Encoding.UTF8.GetString(decodedBytes);
			    return JsonUtility.FromJson<T>(json);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return default(T);
        }

    }
}
