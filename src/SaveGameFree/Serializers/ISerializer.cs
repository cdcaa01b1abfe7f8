namespace SaveGameFree.Serializers
{
    /// <summary>
    /// Saves an object to a file and reads it back.
    /// </summary>
    public interface ISerializer
    {
        /// <summary>
        /// Serialize an object and save it to a file.
        /// </summary>
        void Serialize(object obj, string filePath);

        /// <summary>
        /// Deserialize an object from a file; the default of T if that fails.
        /// </summary>
        T Deserialize<T>(string filePath);
    }
}
