// Part of the stand-in for the Unity engine (UnityEngine): the small remaining engine types the game
// scripts use (SystemInfo, Gizmos, Graphics, screen orientation and sleep settings, the enums the
// cameras, audio sources and textures take) and the namespaces UnityEngine.Audio,
// UnityEngine.Analytics, UnityEngine.Rendering and UnityEngine.SocialPlatforms.
using System;

namespace UnityEngine
{
    /// <summary>The device the game runs on. The stand-in is one fixed Android phone.</summary>
    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "0f8fad5bd9cb469fa16570867728950e"; }
        }

        public static string deviceModel
        {
            get { return "Stand-in Phone"; }
        }

        public static string operatingSystem
        {
            get { return "Android OS 10 / API-29"; }
        }

        /// <summary>Memory in megabytes.</summary>
        public static int systemMemorySize
        {
            get { return 4096; }
        }
    }

    /// <summary>A finger on the screen, as Input.GetTouch gives it.</summary>
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        Landscape = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    /// <summary>Values for Screen.sleepTimeout.</summary>
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>Editor drawing; nothing is drawn.</summary>
    public sealed class Gizmos
    {
        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    /// <summary>Rendering calls. Nothing is drawn; CopyTexture copies the pixels it can.</summary>
    public sealed class Graphics
    {
        /// <summary>Copies the pixels of a Texture2D or a RenderTexture into another of the same size.</summary>
        public static void CopyTexture(Texture src, Texture dst)
        {
            if (src == null || dst == null)
                throw new ArgumentNullException(src == null ? "src" : "dst");
            if (src.width != dst.width || src.height != dst.height)
            {
                Debug.LogError("Graphics.CopyTexture called with mismatching texture sizes");
                return;
            }
            Color[] pixels = src.PixelsOrNull();
            dst.SetPixelsRaw(pixels == null ? null : (Color[])pixels.Clone());
        }
    }

    /// <summary>
    /// Clears the static state of the helper-owned engine parts (loaded asset bundles, the current
    /// camera and camera callbacks, the Android call record and replies), for the next test.
    /// </summary>
    internal static class HelperState
    {
        internal static void Reset()
        {
            foreach (AssetBundle bundle in AssetBundle.GetAllLoadedAssetBundles())
                bundle.Unload(true);
            Camera.ResetState();
            AndroidJavaObject.ClearCalls();
            AndroidJavaObject.ResetReplies();
        }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        DXT1 = 10,
        DXT5 = 12,
        ETC_RGB4 = 34,
        ETC2_RGBA8 = 47
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Default = 7
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    [Flags]
    public enum CameraType
    {
        Game = 1,
        SceneView = 2,
        Preview = 4,
        VR = 8,
        Reflection = 16
    }

    [Flags]
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2,
        MotionVectors = 4
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
        Forward = 1,
        DeferredLighting = 2,
        DeferredShading = 3
    }

    public enum TransparencySortMode
    {
        Default = 0,
        Perspective = 1,
        Orthographic = 2,
        CustomAxis = 3
    }

    [Flags]
    public enum StereoTargetEyeMask
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3
    }

    /// <summary>A colour or depth buffer of a render target; only a handle here.</summary>
    public struct RenderBuffer
    {
    }

    public enum AudioVelocityUpdateMode
    {
        Auto = 0,
        Fixed = 1,
        Dynamic = 2
    }

    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1,
        Custom = 2
    }

    public enum AudioSourceCurveType
    {
        CustomRolloff = 0,
        SpatialBlend = 1,
        ReverbZoneMix = 2,
        Spread = 3
    }

    public enum FFTWindow
    {
        Rectangular = 0,
        Triangle = 1,
        Hamming = 2,
        Hanning = 3,
        Blackman = 4,
        BlackmanHarris = 5
    }

}

namespace UnityEngine.Audio
{
    /// <summary>A mixer group an AudioSource can route to; held only.</summary>
    public class AudioMixerGroup : Object
    {
        internal AudioMixerGroup()
        {
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>Unity Analytics settings; nothing is sent anywhere, the values are kept.</summary>
    public static class Analytics
    {
        public static bool enabled { get; set; } = true;

        public static bool deviceStatsEnabled { get; set; } = true;

        public static bool limitUserTracking { get; set; }

        public static bool initializeOnStartup { get; set; } = true;
    }

    public static class PerformanceReporting
    {
        public static bool enabled { get; set; } = true;
    }
}

namespace UnityEngine.Rendering
{
    public enum CameraEvent
    {
        BeforeDepthTexture = 0,
        AfterDepthTexture = 1,
        BeforeForwardOpaque = 5,
        AfterForwardOpaque = 6,
        BeforeImageEffects = 17,
        AfterImageEffects = 18,
        AfterEverything = 19
    }

    public enum ComputeQueueType
    {
        Default = 0,
        Background = 1,
        Urgent = 2
    }

    public enum OpaqueSortMode
    {
        Default = 0,
        FrontToBack = 1,
        NoDistanceSort = 2
    }

    /// <summary>A list of rendering commands; nothing is rendered, so it only has a name.</summary>
    public class CommandBuffer : IDisposable
    {
        public string name { get; set; } = "";

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// The scripts import this namespace but use none of its types; this one type of it keeps the
    /// import valid (a namespace with no type does not exist for the compiler).
    /// </summary>
    public enum UserState
    {
        Online = 0,
        OnlineAndAway = 1,
        OnlineAndBusy = 2,
        Offline = 3,
        Playing = 4
    }
}
