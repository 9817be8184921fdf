// Stand-in for Unity's Application, Debug, Time, Input, Screen and script attributes: plain
// behaviour only, driven by the host. Not Unity.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }

        // Loads happen at the end of the frame, as in Unity.
        public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true); }

        public static void OpenURL(string url) { Engine.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Engine.Log("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message, Object context) { Engine.Log("Error: " + message); }
    }

    public static class Time
    {
        // A fixed step: every frame, and every FixedUpdate, is 1/50 s.
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode
    {
        None,
        E, M, T, W,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        Return, Escape, Tab,
        LeftControl, RightControl, LeftShift, RightShift
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static bool GetKey(KeyCode key) { return Engine.keysHeld.Contains(key); }
        public static bool GetMouseButton(int button) { return Engine.mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return Engine.mouseHeld[button] && !Engine.mouseHeldLastFrame[button]; }
        public static bool GetMouseButtonUp(int button) { return !Engine.mouseHeld[button] && Engine.mouseHeldLastFrame[button]; }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.SceneManagement
{
    // Imported by the scripts, no member used.
    internal static class SceneManagementNamespace { }
}

namespace UnityEngine.Assertions
{
    // Imported by the scripts, no member used.
    internal static class AssertionsNamespace { }
}
