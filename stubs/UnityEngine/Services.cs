// Stand-in for the Unity engine: JsonUtility (handed on to Newtonsoft.Json), Social with the
// UnityEngine.SocialPlatforms types it hands out, and the attributes the scripts carry.
using System;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, s_settings);
    }

    public static class Social
    {
        /// <summary>Until a platform is activated: a local one whose user is not signed in.</summary>
        public static ISocialPlatform Active { get; set; } = new LocalPlatform();
        public static ILocalUser localUser => Active.localUser;

        private sealed class LocalPlatform : ISocialPlatform
        {
            public ILocalUser localUser { get; } = new LocalUser(false);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>A user that signs in when asked, where the platform allows it.</summary>
    public sealed class LocalUser : ILocalUser
    {
        private readonly bool m_canSignIn;

        public LocalUser(bool canSignIn) => m_canSignIn = canSignIn;

        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = m_canSignIn;
            callback?.Invoke(authenticated);
        }
    }
}

namespace UnityEngine.SceneManagement { internal static class NamespaceDeclaration { } }
namespace GameAnalyticsSDK { internal static class NamespaceDeclaration { } }
namespace EazyEngine.Tools { internal static class NamespaceDeclaration { } }
