// Stand-in for Unity's value types and small services: vectors, colours, Debug, Application,
// Resources, Input and the components with nothing to render or play here (no renderer, no sound).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    /// <summary>Missing art: a sprite is only its name.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Animation : Component { public void Play() { } }
    public class Animator : Component { public void Play(string stateName) { } }
    public class AudioSource : Component { public void Play() { } }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }

    public static class Application
    {
        /// <summary>Follows the machine's language.</summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "ru" => SystemLanguage.Russian,
            "uk" => SystemLanguage.Ukrainian,
            "be" => SystemLanguage.Belarusian,
            _ => SystemLanguage.English,
        };
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The art is missing, so an asset is a blank one named after its path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue(path, out var asset)) loaded[path] = asset = new T { name = path };
            return (T)asset;
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static KeyCode released, pending;

        /// <summary>Set by the start before it delivers a tap or a swipe.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>The start delivers a key; GetKeyUp tells it for the one frame that follows.</summary>
        public static void Deliver(KeyCode key) => pending = key;

        public static bool GetKeyUp(KeyCode key) => released == key && key != KeyCode.None;

        internal static void EndFrame()
        {
            released = pending;
            pending = KeyCode.None;
        }
    }

    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>Stand-in for the platform's sign-in service: it always answers false.</summary>
        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    internal static class GameCenterPlatform { }
}
