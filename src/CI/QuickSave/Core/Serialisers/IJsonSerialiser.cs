using System;

namespace CI.QuickSave.Core.Serialisers
{
    /// <summary>
    /// Converts between objects and JSON for saves. Deserialise must be called with the type that
    /// was serialised.
    /// </summary>
    public interface IJsonSerialiser
    {
        /// <summary>
        /// Serialise the provided value.
        /// </summary>
        /// <param name="value">Value to serialise to Json.</param>
        /// <returns>Serialised Json value.</returns>
        string Serialise<T>(T value);

        /// <summary>
        /// Deserialise the provided Json string to a .Net object of the provided type.
        /// </summary>
        /// <typeparam name="T">Type to deserialise to.</typeparam>
        /// <param name="json">Json to deserialise.</param>
        /// <returns>Deserialised object of the provided type.</returns>
        T Deserialise<T>(string json);
    }
}
