using System;

namespace CI.QuickSave.Core.Security
{
    /// <summary>
    /// Encrypts and decrypts saved strings. Decrypt must be given the same mode and password that
    /// Encrypt used.
    /// </summary>
    public interface ICryptography
    {
        /// <summary>
        /// Encrypt the provided string using the provided password.
        /// </summary>
        /// <param name="value">String to encrypt.</param>
        /// <param name="securityMode">Type of security to use.</param>
        /// <param name="password">Password to use for the encyrption.</param>
        /// <returns>Encrypted string.</returns>
        string Encrypt(string value, SecurityMode securityMode, string password);

        /// <summary>
        /// Decrypt the provided string using the provided password.
        /// </summary>
        /// <param name="value">String to decrypt.</param>
        /// <param name="securityMode">Type of security to use.</param>
        /// <param name="password">Password to use for the decryption.</param>
        /// <returns>Decrypted string.</returns>
        string Decrypt(string value, SecurityMode securityMode, string password);
    }
}
