/*
 * Enumerates the security modes that ICryptography's Encrypt and Decrypt methods take.
 */
using CI.QuickSave.Core.Security;
using CI.QuickSave.Core.Serialisers;
using UnityEngine;

namespace CI.QuickSave
{
    public enum SecurityMode
    {
        None,
        Aes,
        Base64
    };
}
