// Part of the stand-in for the Unity engine (UnityEngine): the engine's components other than Transform
// and the UI: AudioSource, Animator, Camera, colliders and rigidbodies with the Physics/Physics2D
// queries, ParticleSystem, the renderers, MeshFilter, Light, Canvas and UnityEngine.Video.VideoPlayer.
// Nothing is drawn, heard or simulated; components hold their values, and the parts callers depend on
// compute what Unity computes: audio playing for its clip's length of simulated time, the camera's
// screen/world conversions, the state time of an Animator and raycasts against collider boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Plays an AudioClip in simulated time: once played, isPlaying stays true until Time.time passes
    /// the start plus clip.length / |pitch|, unless it loops or is paused, stopped or disabled.
    /// </summary>
    public class AudioSource : Behaviour
    {
        AudioClip clipValue;
        float pitchValue = 1f;
        bool playing;
        bool paused;
        float startTime;
        float positionAtStart;
        float pausedPosition;
        float offsetWhileStopped;
        float scheduledEnd = float.PositiveInfinity;
        float oneShotEnd = float.NegativeInfinity;
        float oneShotRemaining;
        AnimationCurve[] customCurves = new AnimationCurve[4];

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool playOnAwake { get; set; } = true;

        public int priority { get; set; } = 128;

        public float panStereo { get; set; }

        public float spatialBlend { get; set; }

        public bool spatialize { get; set; }

        public bool spatializePostEffects { get; set; }

        public float reverbZoneMix { get; set; } = 1f;

        public bool bypassEffects { get; set; }

        public bool bypassListenerEffects { get; set; }

        public bool bypassReverbZones { get; set; }

        public float dopplerLevel { get; set; } = 1f;

        public float spread { get; set; }

        public float minDistance { get; set; } = 1f;

        public float maxDistance { get; set; } = 500f;

        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;

        public bool ignoreListenerVolume { get; set; }

        public bool ignoreListenerPause { get; set; }

        public AudioVelocityUpdateMode velocityUpdateMode { get; set; } = AudioVelocityUpdateMode.Auto;

        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        /// <summary>Changing the clip stops the source, as in Unity.</summary>
        public AudioClip clip
        {
            get { return clipValue; }
            set
            {
                if (ReferenceEquals(clipValue, value))
                    return;
                if (playing)
                    Stop();
                clipValue = value;
            }
        }

        /// <summary>The speed of play; a new pitch applies from the current position on.</summary>
        public float pitch
        {
            get { return pitchValue; }
            set
            {
                if (playing && !paused)
                {
                    positionAtStart = RawPosition();
                    startTime = Math.Max(startTime, Time.time);
                }
                pitchValue = value;
            }
        }

        /// <summary>The play position in seconds; 0 once a clip that does not loop has finished.</summary>
        public float time
        {
            get
            {
                if (!playing)
                    return offsetWhileStopped;
                float position = paused ? pausedPosition : RawPosition();
                float length = ClipLength();
                if (length <= 0f)
                    return 0f;
                if (loop)
                    return position % length;
                return position >= length ? 0f : position;
            }
            set
            {
                float position = Math.Max(0f, value);
                if (!playing)
                {
                    offsetWhileStopped = position;
                }
                else if (paused)
                {
                    pausedPosition = position;
                }
                else
                {
                    positionAtStart = position;
                    startTime = Math.Max(startTime, Time.time);
                }
            }
        }

        /// <summary>The play position in samples of the clip.</summary>
        public int timeSamples
        {
            get { return clipValue == null ? 0 : (int)(time * clipValue.frequency); }
            set { time = clipValue == null || clipValue.frequency <= 0 ? 0f : (float)value / clipValue.frequency; }
        }

        /// <summary>True while the clip or a one-shot still sounds in simulated time.</summary>
        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled)
                    return false;
                float now = Time.time;
                if (oneShotEnd > now)
                    return true;
                if (!playing || paused || clipValue == null || now >= scheduledEnd)
                    return false;
                return loop || RawPosition() < ClipLength();
            }
        }

        /// <summary>Nothing is heard, so no voice is ever virtualized.</summary>
        public bool isVirtual
        {
            get { return false; }
        }

        public void Play()
        {
            StartAt(Time.time);
        }

        /// <summary>Plays after a delay given in samples at 44.1 kHz.</summary>
        public void Play(ulong delay)
        {
            StartAt(Time.time + delay / 44100f);
        }

        public void PlayDelayed(float delay)
        {
            StartAt(Time.time + Math.Max(0f, delay));
        }

        /// <summary>The audio clock is Time.time here, so the clip starts at that simulated time.</summary>
        public void PlayScheduled(double time)
        {
            StartAt(Math.Max(Time.time, (float)time));
        }

        public void SetScheduledStartTime(double time)
        {
            if (playing && !paused)
                startTime = (float)time;
        }

        public void SetScheduledEndTime(double time)
        {
            if (playing)
                scheduledEnd = (float)time;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            positionAtStart = 0f;
            offsetWhileStopped = 0f;
            scheduledEnd = float.PositiveInfinity;
            oneShotEnd = float.NegativeInfinity;
            oneShotRemaining = 0f;
        }

        public void Pause()
        {
            if (paused)
                return;
            float now = Time.time;
            oneShotRemaining = Math.Max(0f, oneShotEnd - now);
            oneShotEnd = float.NegativeInfinity;
            if (playing)
            {
                pausedPosition = RawPosition();
                paused = true;
            }
        }

        public void UnPause()
        {
            float now = Time.time;
            if (oneShotRemaining > 0f)
            {
                oneShotEnd = now + oneShotRemaining;
                oneShotRemaining = 0f;
            }
            if (playing && paused)
            {
                paused = false;
                positionAtStart = pausedPosition;
                startTime = now;
            }
        }

        /// <summary>Plays a clip over the current one; isPlaying stays true until it has finished.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            float speed = Math.Abs(pitchValue);
            float duration = speed > 0f ? clip.length / speed : clip.length;
            oneShotEnd = Math.Max(oneShotEnd, Time.time + duration);
        }

        /// <summary>
        /// A new object "One shot audio" at the position plays the clip and is destroyed once the clip
        /// has finished, as in Unity.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1f);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.spatialBlend = 1f;
            source.volume = volume;
            source.Play();
            float length = clip == null ? 0f : clip.length;
            Object.Destroy(go, length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }

        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve)
        {
            customCurves[(int)type] = curve;
        }

        public AnimationCurve GetCustomCurve(AudioSourceCurveType type)
        {
            AnimationCurve curve = customCurves[(int)type];
            if (curve == null)
            {
                curve = new AnimationCurve();
                customCurves[(int)type] = curve;
            }
            return curve;
        }

        /// <summary>Nothing is heard: the output is silence.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples, 0, samples.Length);
        }

        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // The array is zeroed whatever its length here; Unity fills it with the spectrum of
            // the sound that is playing and requires a power-of-two length between 64 and 8192.
            Array.Clear(samples, 0, samples.Length);
        }

        /// <summary>No spatializer plugin is loaded, so these calls fail, as in Unity without one.</summary>
        public bool SetSpatializerFloat(int index, float value)
        {
            return false;
        }

        public bool GetSpatializerFloat(int index, out float value)
        {
            value = 0f;
            return false;
        }

        public bool SetAmbisonicDecoderFloat(int index, float value)
        {
            return false;
        }

        public bool GetAmbisonicDecoderFloat(int index, out float value)
        {
            value = 0f;
            return false;
        }

        /// <summary>A source set to play on awake starts when it becomes enabled with a clip.</summary>
        void OnEnable()
        {
            if (playOnAwake && clipValue != null)
                Play();
        }

        /// <summary>A disabled source stops, as in Unity.</summary>
        void OnDisable()
        {
            Stop();
        }

        void StartAt(float start)
        {
            playing = true;
            paused = false;
            positionAtStart = offsetWhileStopped;
            offsetWhileStopped = 0f;
            startTime = start;
            scheduledEnd = float.PositiveInfinity;
        }

        float RawPosition()
        {
            return positionAtStart + Math.Max(0f, Time.time - startTime) * Math.Abs(pitchValue);
        }

        float ClipLength()
        {
            return clipValue == null ? 0f : clipValue.length;
        }
    }

    /// <summary>
    /// Plays named states, each lasting one second of its own time. The controller's data comes in
    /// its plainest form: the state entered first (entryState) and the transitions, "from>to" when
    /// state from has played to its end, "parameter=value>to" when an int parameter is set to value.
    /// </summary>
    public class Animator : Behaviour
    {
        const float StateLength = 1f;

        string stateName = "";
        float normalizedTime;

        public string entryState;
        public List<string> transitions = new List<string>();

        public float speed { get; set; } = 1f;

        void OnEnable()
        {
            if (stateName.Length == 0 && !string.IsNullOrEmpty(entryState))
                Play(entryState);
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        /// <summary>
        /// Enters the state at normalizedTime; with the default (negative infinity) a state already
        /// playing goes on and another one starts from its beginning.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            string name = stateName ?? "";
            if (float.IsNegativeInfinity(normalizedTime))
            {
                if (name == this.stateName)
                    return;
                normalizedTime = 0f;
            }
            this.stateName = name;
            this.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored here, so every layer reports the same single state; Unity
            // gives the state of the layer that is asked for.
            return new AnimatorStateInfo(stateName, normalizedTime, StateLength);
        }

        public void SetInteger(string name, int value)
        {
            Transit(name + "=" + value);
        }

        void Update()
        {
            normalizedTime += Time.deltaTime * speed / StateLength;
            if (normalizedTime >= 1f)
                Transit(stateName);
        }

        /// <summary>Takes the first transition whose condition is the given one.</summary>
        void Transit(string condition)
        {
            foreach (string transition in transitions)
            {
                int arrow = transition.LastIndexOf('>');
                if (transition.Substring(0, arrow) == condition)
                {
                    Play(transition.Substring(arrow + 1), -1, 0f);
                    return;
                }
            }
        }
    }

    /// <summary>The state an Animator layer is in, as Animator.GetCurrentAnimatorStateInfo gives it.</summary>
    public struct AnimatorStateInfo
    {
        readonly string stateName;
        readonly float stateTime;
        readonly float stateLength;

        internal AnimatorStateInfo(string name, float normalizedTime, float length)
        {
            stateName = name ?? "";
            stateTime = normalizedTime;
            stateLength = length;
        }

        /// <summary>The integer part counts completed loops, the fraction is the progress in the current one.</summary>
        public float normalizedTime
        {
            get { return stateTime; }
        }

        public float length
        {
            get { return stateLength; }
        }

        /// <summary>The state's name, or its full path "Base Layer.name".</summary>
        public bool IsName(string name)
        {
            return name == (stateName ?? "") || name == "Base Layer." + stateName;
        }
    }

    /// <summary>
    /// A camera. Nothing renders; its settings are held and the conversions between screen, viewport
    /// and world points compute what Unity computes from the transform, Screen.width/height, rect,
    /// orthographicSize or fieldOfView and the aspect.
    /// </summary>
    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        public enum GateFitMode
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2,
            Fill = 3,
            Overscan = 4
        }

        public enum MonoOrStereoscopicEye
        {
            Left = 0,
            Right = 1,
            Mono = 2
        }

        public enum StereoscopicEye
        {
            Left = 0,
            Right = 1
        }

        public struct GateFitParameters
        {
            public GateFitParameters(GateFitMode mode, float aspect)
            {
                this.mode = mode;
                this.aspect = aspect;
            }

            public GateFitMode mode { get; set; }

            public float aspect { get; set; }
        }

        public static CameraCallback onPreCull;
        public static CameraCallback onPreRender;
        public static CameraCallback onPostRender;

        static Camera currentCamera;

        float nearClip;
        float farClip;
        float fov;
        float orthoSize;
        bool ortho;
        float cameraDepth;
        bool aspectSet;
        float aspectValue;
        Rect viewportRect;
        Color background;
        CameraClearFlags clear;
        int mask;
        int eventMaskValue;
        float[] cullDistances;
        bool hasCustomWorldToCamera;
        Matrix4x4 customWorldToCamera;
        bool hasCustomProjection;
        Matrix4x4 customProjection;
        bool hasCustomNonJittered;
        Matrix4x4 customNonJittered;
        bool hasCustomCulling;
        Matrix4x4 customCulling;
        Matrix4x4[] stereoViews;
        Matrix4x4[] stereoProjections;
        Dictionary<CameraEvent, List<CommandBuffer>> commandBuffers;
        Shader replacementShader;
        string replacementTag;

        public Camera()
        {
            Reset();
        }

        /// <summary>The first enabled camera tagged "MainCamera" in the active objects.</summary>
        public static Camera main
        {
            get { return ActiveCameras().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
        }

        /// <summary>The camera rendering right now: only set during Render and by SetupCurrent.</summary>
        public static Camera current
        {
            get { return currentCamera; }
        }

        public static int allCamerasCount
        {
            get { return ActiveCameras().Count(); }
        }

        public static Camera[] allCameras
        {
            get { return ActiveCameras().ToArray(); }
        }

        public static int GetAllCameras(Camera[] cameras)
        {
            if (cameras == null)
                throw new NullReferenceException();
            Camera[] active = allCameras;
            if (cameras.Length < active.Length)
                throw new ArgumentException("Passing in an array that is too small to hold all the cameras.");
            Array.Copy(active, cameras, active.Length);
            return active.Length;
        }

        public static void SetupCurrent(Camera cur)
        {
            currentCamera = cur;
        }

        public float nearClipPlane
        {
            get { return nearClip; }
            set { nearClip = value; }
        }

        public float farClipPlane
        {
            get { return farClip; }
            set { farClip = value; }
        }

        public float fieldOfView
        {
            get { return fov; }
            set { fov = value; }
        }

        public RenderingPath renderingPath { get; set; }

        public RenderingPath actualRenderingPath
        {
            // UsePlayerSettings always reads as Forward here, whatever the settings say; Unity
            // gives the path that the player or graphics settings choose.
            get { return renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath; }
        }

        public bool allowHDR { get; set; }

        public bool allowMSAA { get; set; }

        public bool allowDynamicResolution { get; set; }

        public bool forceIntoRenderTexture { get; set; }

        public float orthographicSize
        {
            get { return orthoSize; }
            set { orthoSize = value; }
        }

        public bool orthographic
        {
            get { return ortho; }
            set { ortho = value; }
        }

        public OpaqueSortMode opaqueSortMode { get; set; }

        public TransparencySortMode transparencySortMode { get; set; }

        public Vector3 transparencySortAxis { get; set; }

        public float depth
        {
            get { return cameraDepth; }
            set { cameraDepth = value; }
        }

        /// <summary>Width over height of the camera's pixel rectangle, unless an aspect was set.</summary>
        public float aspect
        {
            get
            {
                if (aspectSet)
                    return aspectValue;
                Rect pixels = pixelRect;
                return pixels.height <= 0f ? 1f : pixels.width / pixels.height;
            }
            set
            {
                aspectSet = true;
                aspectValue = value;
            }
        }

        /// <summary>Nothing moves the camera between rendered frames here, so its velocity is zero.</summary>
        public Vector3 velocity
        {
            get { return Vector3.zero; }
        }

        public int cullingMask
        {
            get { return mask; }
            set { mask = value; }
        }

        public int eventMask
        {
            get { return eventMaskValue; }
            set { eventMaskValue = value; }
        }

        public bool layerCullSpherical { get; set; }

        public CameraType cameraType { get; set; }

        public float[] layerCullDistances
        {
            get { return (float[])cullDistances.Clone(); }
            set
            {
                if (value == null || value.Length != 32)
                {
                    Debug.LogError("Array needs to contain exactly 32 floats for layerCullDistances.");
                    return;
                }
                cullDistances = (float[])value.Clone();
            }
        }

        public bool useOcclusionCulling { get; set; }

        public Matrix4x4 cullingMatrix
        {
            get { return hasCustomCulling ? customCulling : Multiply(projectionMatrix, worldToCameraMatrix); }
            set
            {
                hasCustomCulling = true;
                customCulling = value;
            }
        }

        public Color backgroundColor
        {
            get { return background; }
            set { background = value; }
        }

        public CameraClearFlags clearFlags
        {
            get { return clear; }
            set { clear = value; }
        }

        public DepthTextureMode depthTextureMode { get; set; }

        public bool clearStencilAfterLightingPass { get; set; }

        public bool usePhysicalProperties { get; set; }

        /// <summary>The sensor size in millimetres.</summary>
        public Vector2 sensorSize { get; set; }

        public Vector2 lensShift { get; set; }

        /// <summary>The focal length in millimetres, tied to fieldOfView through sensorSize.y.</summary>
        public float focalLength
        {
            get { return FOVToFocalLength(fov, sensorSize.y); }
            set { fov = FocalLengthToFOV(value, sensorSize.y); }
        }

        public GateFitMode gateFit { get; set; }

        /// <summary>The viewport rectangle in normalized screen coordinates.</summary>
        public Rect rect
        {
            get { return viewportRect; }
            set { viewportRect = value; }
        }

        /// <summary>The viewport rectangle in pixels of the screen (or of the target texture).</summary>
        public Rect pixelRect
        {
            get
            {
                float width = TargetWidth();
                float height = TargetHeight();
                float xMin = Math.Clamp(viewportRect.x, 0f, 1f);
                float yMin = Math.Clamp(viewportRect.y, 0f, 1f);
                float xMax = Math.Clamp(viewportRect.x + viewportRect.width, 0f, 1f);
                float yMax = Math.Clamp(viewportRect.y + viewportRect.height, 0f, 1f);
                return new Rect(xMin * width, yMin * height, (xMax - xMin) * width, (yMax - yMin) * height);
            }
            set
            {
                float width = TargetWidth();
                float height = TargetHeight();
                viewportRect = new Rect(width == 0f ? 0f : value.x / width, height == 0f ? 0f : value.y / height,
                    width == 0f ? 0f : value.width / width, height == 0f ? 0f : value.height / height);
            }
        }

        public int pixelWidth
        {
            get { return (int)Math.Round(pixelRect.width); }
        }

        public int pixelHeight
        {
            get { return (int)Math.Round(pixelRect.height); }
        }

        public int scaledPixelWidth
        {
            // No dynamic resolution scaling is applied here, so this always equals pixelWidth, and
            // scaledPixelHeight always equals pixelHeight; Unity scales both by the dynamic
            // resolution factor when that is on.
            get { return pixelWidth; }
        }

        public int scaledPixelHeight
        {
            get { return pixelHeight; }
        }

        public RenderTexture targetTexture { get; set; }

        public RenderTexture activeTexture
        {
            get { return targetTexture; }
        }

        public int targetDisplay { get; set; }

        /// <summary>
        /// Both overloads ignore their buffers and leave the camera's target as it was; Unity makes
        /// the camera render into the given colour and depth buffers.
        /// </summary>
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
        }

        public void SetTargetBuffers(RenderBuffer[] colorBuffer, RenderBuffer depthBuffer)
        {
        }

        /// <summary>From camera space (looking down -z, as in OpenGL) to world space.</summary>
        public Matrix4x4 cameraToWorldMatrix
        {
            get { return Inverse(worldToCameraMatrix); }
        }

        /// <summary>From world space to camera space: the inverse of the transform (unscaled), z flipped.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (hasCustomWorldToCamera)
                    return customWorldToCamera;
                Quaternion rotation = CameraRotation();
                Vector3 position = CameraPosition();
                Vector3 right = rotation * new Vector3(1f, 0f, 0f);
                Vector3 up = rotation * new Vector3(0f, 1f, 0f);
                Vector3 forward = rotation * new Vector3(0f, 0f, 1f);
                Matrix4x4 m = new Matrix4x4();
                m.m00 = right.x;
                m.m01 = right.y;
                m.m02 = right.z;
                m.m03 = -Dot(right, position);
                m.m10 = up.x;
                m.m11 = up.y;
                m.m12 = up.z;
                m.m13 = -Dot(up, position);
                m.m20 = -forward.x;
                m.m21 = -forward.y;
                m.m22 = -forward.z;
                m.m23 = Dot(forward, position);
                m.m33 = 1f;
                return m;
            }
            set
            {
                hasCustomWorldToCamera = true;
                customWorldToCamera = value;
            }
        }

        /// <summary>The OpenGL-style projection of the camera's perspective or orthographic view.</summary>
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (hasCustomProjection)
                    return customProjection;
                Matrix4x4 m = new Matrix4x4();
                float range = farClip - nearClip;
                if (ortho)
                {
                    m.m00 = 1f / (orthoSize * aspect);
                    m.m11 = 1f / orthoSize;
                    m.m22 = -2f / range;
                    m.m23 = -(farClip + nearClip) / range;
                    m.m33 = 1f;
                }
                else
                {
                    float f = 1f / (float)Math.Tan(fov * Math.PI / 360.0);
                    m.m00 = f / aspect;
                    m.m11 = f;
                    m.m22 = -(farClip + nearClip) / range;
                    m.m23 = -2f * farClip * nearClip / range;
                    m.m32 = -1f;
                }
                return m;
            }
            set
            {
                hasCustomProjection = true;
                customProjection = value;
            }
        }

        public Matrix4x4 nonJitteredProjectionMatrix
        {
            get { return hasCustomNonJittered ? customNonJittered : projectionMatrix; }
            set
            {
                hasCustomNonJittered = true;
                customNonJittered = value;
            }
        }

        public bool useJitteredProjectionMatrixForTransparentRendering { get; set; }

        public Matrix4x4 previousViewProjectionMatrix
        {
            get { return Multiply(nonJitteredProjectionMatrix, worldToCameraMatrix); }
        }

        public void ResetWorldToCameraMatrix()
        {
            hasCustomWorldToCamera = false;
        }

        public void ResetProjectionMatrix()
        {
            hasCustomProjection = false;
            hasCustomNonJittered = false;
        }

        public void ResetCullingMatrix()
        {
            hasCustomCulling = false;
        }

        public void ResetAspect()
        {
            aspectSet = false;
        }

        public void ResetTransparencySortSettings()
        {
            transparencySortMode = TransparencySortMode.Default;
            transparencySortAxis = new Vector3(0f, 0f, 1f);
        }

        public void SetReplacementShader(Shader shader, string replacementTag)
        {
            replacementShader = shader;
            this.replacementTag = replacementTag;
        }

        public void ResetReplacementShader()
        {
            replacementShader = null;
            replacementTag = null;
        }

        /// <summary>The projection with its near plane replaced by clipPlane (in camera space).</summary>
        public Matrix4x4 CalculateObliqueMatrix(Vector4 clipPlane)
        {
            Matrix4x4 m = projectionMatrix;
            float qx = (Math.Sign(clipPlane.x) + m.m02) / m.m00;
            float qy = (Math.Sign(clipPlane.y) + m.m12) / m.m11;
            float qz = -1f;
            float qw = (1f + m.m22) / m.m23;
            float scale = 2f / (clipPlane.x * qx + clipPlane.y * qy + clipPlane.z * qz + clipPlane.w * qw);
            m.m20 = clipPlane.x * scale - m.m30;
            m.m21 = clipPlane.y * scale - m.m31;
            m.m22 = clipPlane.z * scale - m.m32;
            m.m23 = clipPlane.w * scale - m.m33;
            return m;
        }

        /// <summary>Screen point in pixels (z: the world distance in front of the camera).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 WorldToScreenPoint(Vector3 position, MonoOrStereoscopicEye eye)
        {
            return WorldToScreenPoint(position);
        }

        /// <summary>Viewport point: (0,0) bottom left, (1,1) top right, z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(CameraRotation()) * (position - CameraPosition());
            float halfHeight = HalfHeightAt(local.z);
            float halfWidth = halfHeight * aspect;
            float x = halfWidth == 0f ? 0.5f : (local.x / halfWidth + 1f) / 2f;
            float y = halfHeight == 0f ? 0.5f : (local.y / halfHeight + 1f) / 2f;
            return new Vector3(x, y, local.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position, MonoOrStereoscopicEye eye)
        {
            return WorldToViewportPoint(position);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
            return CameraPosition() + CameraRotation() * local;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position, MonoOrStereoscopicEye eye)
        {
            return ViewportToWorldPoint(position);
        }

        /// <summary>
        /// The world point at the screen position (pixels), position.z in front of the camera. For an
        /// orthographic camera at (cx, cy) with size s: x = cx + (px / Screen.width * 2 - 1) * s * aspect.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position, MonoOrStereoscopicEye eye)
        {
            return ScreenToWorldPoint(position);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            float x = pixels.width == 0f ? 0f : (position.x - pixels.x) / pixels.width;
            float y = pixels.height == 0f ? 0f : (position.y - pixels.y) / pixels.height;
            return new Vector3(x, y, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            return new Vector3(pixels.x + position.x * pixels.width, pixels.y + position.y * pixels.height, position.z);
        }

        /// <summary>
        /// The ray from the near plane through the viewport point: along the camera's forward axis when
        /// orthographic, away from the camera's position when in perspective.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 pos)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(pos.x, pos.y, nearClip));
            Vector3 direction = ortho ? CameraRotation() * new Vector3(0f, 0f, 1f) : origin - CameraPosition();
            return new Ray(origin, direction);
        }

        public Ray ViewportPointToRay(Vector3 pos, MonoOrStereoscopicEye eye)
        {
            return ViewportPointToRay(pos);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return ViewportPointToRay(ScreenToViewportPoint(pos));
        }

        public Ray ScreenPointToRay(Vector3 pos, MonoOrStereoscopicEye eye)
        {
            return ScreenPointToRay(pos);
        }

        /// <summary>
        /// The four corners (bottom left, top left, top right, bottom right) of the viewport rectangle at
        /// distance z, in camera space.
        /// </summary>
        public void CalculateFrustumCorners(Rect viewport, float z, MonoOrStereoscopicEye eye, Vector3[] outCorners)
        {
            if (outCorners == null || outCorners.Length < 4)
                throw new ArgumentException("outCorners minimum size is 4", "outCorners");
            float halfHeight = HalfHeightAt(z);
            float halfWidth = halfHeight * aspect;
            float[] xs = { viewport.x, viewport.x, viewport.x + viewport.width, viewport.x + viewport.width };
            float[] ys = { viewport.y, viewport.y + viewport.height, viewport.y + viewport.height, viewport.y };
            for (int i = 0; i < 4; i++)
                outCorners[i] = new Vector3((xs[i] * 2f - 1f) * halfWidth, (ys[i] * 2f - 1f) * halfHeight, z);
        }

        /// <summary>A perspective projection from a physical camera's focal length, sensor and lens shift.</summary>
        public static void CalculateProjectionMatrixFromPhysicalProperties(out Matrix4x4 output, float focalLength, Vector2 sensorSize, Vector2 lensShift, float nearClip, float farClip, GateFitParameters gateFitParameters)
        {
            float verticalFov = FocalLengthToFOV(focalLength, sensorSize.y);
            // Only the aspect of gateFitParameters is used and its mode is ignored; Unity uses the
            // mode to fit the sensor gate to that aspect.
            float aspect = gateFitParameters.aspect > 0f ? gateFitParameters.aspect : (sensorSize.y == 0f ? 1f : sensorSize.x / sensorSize.y);
            float f = 1f / (float)Math.Tan(verticalFov * Math.PI / 360.0);
            float range = farClip - nearClip;
            output = new Matrix4x4();
            output.m00 = f / aspect;
            output.m11 = f;
            output.m02 = lensShift.x * 2f;
            output.m12 = lensShift.y * 2f;
            output.m22 = -(farClip + nearClip) / range;
            output.m23 = -2f * farClip * nearClip / range;
            output.m32 = -1f;
        }

        /// <summary>Field of view in degrees for a focal length and sensor size in millimetres.</summary>
        public static float FocalLengthToFOV(float focalLength, float sensorSize)
        {
            if (focalLength < float.Epsilon)
            {
                Debug.LogError("Camera focal length must be greater than zero.");
                return 0f;
            }
            return (float)(2.0 * Math.Atan(sensorSize * 0.5 / focalLength) * 180.0 / Math.PI);
        }

        public static float FOVToFocalLength(float fov, float sensorSize)
        {
            return (float)(sensorSize * 0.5 / Math.Tan(fov * Math.PI / 360.0));
        }

        public Scene scene { get; set; }

        public bool stereoEnabled
        {
            // Fixed to false here; Unity reports true while the camera renders in stereo for an XR
            // device.
            get { return false; }
        }

        public float stereoSeparation { get; set; }

        public float stereoConvergence { get; set; }

        public bool areVRStereoViewMatricesWithinSingleCullTolerance
        {
            get { return false; }
        }

        public StereoTargetEyeMask stereoTargetEye { get; set; }

        public MonoOrStereoscopicEye stereoActiveEye
        {
            get { return MonoOrStereoscopicEye.Mono; }
        }

        public Matrix4x4 GetStereoNonJitteredProjectionMatrix(StereoscopicEye eye)
        {
            return GetStereoProjectionMatrix(eye);
        }

        public Matrix4x4 GetStereoViewMatrix(StereoscopicEye eye)
        {
            return stereoViews != null ? stereoViews[(int)eye] : worldToCameraMatrix;
        }

        /// <summary>
        /// Does nothing here; Unity copies the XR device's projection for that eye into the
        /// non-jittered projection matrix.
        /// </summary>
        public void CopyStereoDeviceProjectionMatrixToNonJittered(StereoscopicEye eye)
        {
        }

        public Matrix4x4 GetStereoProjectionMatrix(StereoscopicEye eye)
        {
            return stereoProjections != null ? stereoProjections[(int)eye] : projectionMatrix;
        }

        public void SetStereoProjectionMatrix(StereoscopicEye eye, Matrix4x4 matrix)
        {
            if (stereoProjections == null)
                stereoProjections = new[] { projectionMatrix, projectionMatrix };
            stereoProjections[(int)eye] = matrix;
        }

        public void ResetStereoProjectionMatrices()
        {
            stereoProjections = null;
        }

        public void SetStereoViewMatrix(StereoscopicEye eye, Matrix4x4 matrix)
        {
            if (stereoViews == null)
                stereoViews = new[] { worldToCameraMatrix, worldToCameraMatrix };
            stereoViews[(int)eye] = matrix;
        }

        public void ResetStereoViewMatrices()
        {
            stereoViews = null;
        }

        /// <summary>Nothing is rendered; the cubemap stays as it is and the call succeeds.</summary>
        public bool RenderToCubemap(Cubemap cubemap, int faceMask)
        {
            return cubemap != null;
        }

        public bool RenderToCubemap(Cubemap cubemap)
        {
            return RenderToCubemap(cubemap, 63);
        }

        public bool RenderToCubemap(RenderTexture cubemap, int faceMask)
        {
            return cubemap != null;
        }

        public bool RenderToCubemap(RenderTexture cubemap)
        {
            return RenderToCubemap(cubemap, 63);
        }

        public bool RenderToCubemap(RenderTexture cubemap, int faceMask, MonoOrStereoscopicEye stereoEye)
        {
            return RenderToCubemap(cubemap, faceMask);
        }

        /// <summary>Draws nothing, but raises onPreCull, onPreRender and onPostRender with this camera current.</summary>
        public void Render()
        {
            Camera previous = currentCamera;
            currentCamera = this;
            try
            {
                // Only these three static callbacks run here; Unity's built-in render pipeline
                // also sends the OnPreCull, OnPreRender and OnPostRender messages to the scripts
                // on the camera.
                onPreCull?.Invoke(this);
                onPreRender?.Invoke(this);
                onPostRender?.Invoke(this);
            }
            finally
            {
                currentCamera = previous;
            }
        }

        public void RenderWithShader(Shader shader, string replacementTag)
        {
            // The shader and the tag are ignored here, so this is a plain Render; Unity draws the
            // objects with the replacement shader chosen by the tag.
            Render();
        }

        public void RenderDontRestore()
        {
            Render();
        }

        /// <summary>Takes every setting of the other camera, and its position and rotation.</summary>
        public void CopyFrom(Camera other)
        {
            if (other == null)
                throw new NullReferenceException("Camera.CopyFrom: the other camera is null.");
            nearClip = other.nearClip;
            farClip = other.farClip;
            fov = other.fov;
            orthoSize = other.orthoSize;
            ortho = other.ortho;
            cameraDepth = other.cameraDepth;
            aspectSet = other.aspectSet;
            aspectValue = other.aspectValue;
            viewportRect = other.viewportRect;
            background = other.background;
            clear = other.clear;
            mask = other.mask;
            eventMaskValue = other.eventMaskValue;
            cullDistances = (float[])other.cullDistances.Clone();
            renderingPath = other.renderingPath;
            allowHDR = other.allowHDR;
            allowMSAA = other.allowMSAA;
            allowDynamicResolution = other.allowDynamicResolution;
            forceIntoRenderTexture = other.forceIntoRenderTexture;
            opaqueSortMode = other.opaqueSortMode;
            transparencySortMode = other.transparencySortMode;
            transparencySortAxis = other.transparencySortAxis;
            layerCullSpherical = other.layerCullSpherical;
            cameraType = other.cameraType;
            useOcclusionCulling = other.useOcclusionCulling;
            depthTextureMode = other.depthTextureMode;
            clearStencilAfterLightingPass = other.clearStencilAfterLightingPass;
            usePhysicalProperties = other.usePhysicalProperties;
            sensorSize = other.sensorSize;
            lensShift = other.lensShift;
            gateFit = other.gateFit;
            targetTexture = other.targetTexture;
            targetDisplay = other.targetDisplay;
            stereoSeparation = other.stereoSeparation;
            stereoConvergence = other.stereoConvergence;
            stereoTargetEye = other.stereoTargetEye;
            if (transform != null && other.transform != null)
            {
                transform.position = other.transform.position;
                transform.rotation = other.transform.rotation;
            }
        }

        /// <summary>Back to the settings of a newly added camera.</summary>
        public void Reset()
        {
            nearClip = 0.3f;
            farClip = 1000f;
            fov = 60f;
            orthoSize = 5f;
            ortho = false;
            cameraDepth = 0f;
            aspectSet = false;
            viewportRect = new Rect(0f, 0f, 1f, 1f);
            background = new Color(49f / 255f, 77f / 255f, 121f / 255f, 5f / 255f);
            clear = CameraClearFlags.Skybox;
            mask = -1;
            eventMaskValue = -1;
            cullDistances = new float[32];
            renderingPath = RenderingPath.UsePlayerSettings;
            allowHDR = true;
            allowMSAA = true;
            allowDynamicResolution = false;
            forceIntoRenderTexture = false;
            opaqueSortMode = OpaqueSortMode.Default;
            transparencySortMode = TransparencySortMode.Default;
            transparencySortAxis = new Vector3(0f, 0f, 1f);
            layerCullSpherical = false;
            cameraType = CameraType.Game;
            useOcclusionCulling = true;
            depthTextureMode = DepthTextureMode.None;
            clearStencilAfterLightingPass = false;
            usePhysicalProperties = false;
            sensorSize = new Vector2(36f, 24f);
            lensShift = new Vector2(0f, 0f);
            gateFit = GateFitMode.Horizontal;
            targetTexture = null;
            targetDisplay = 0;
            stereoSeparation = 0.022f;
            stereoConvergence = 10f;
            stereoTargetEye = StereoTargetEyeMask.Both;
            hasCustomWorldToCamera = false;
            hasCustomProjection = false;
            hasCustomNonJittered = false;
            hasCustomCulling = false;
            stereoViews = null;
            stereoProjections = null;
        }

        public int commandBufferCount
        {
            get { return commandBuffers == null ? 0 : commandBuffers.Values.Sum(list => list.Count); }
        }

        public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (buffer == null)
                throw new NullReferenceException("buffer is null");
            if (commandBuffers == null)
                commandBuffers = new Dictionary<CameraEvent, List<CommandBuffer>>();
            List<CommandBuffer> list;
            if (!commandBuffers.TryGetValue(evt, out list))
            {
                list = new List<CommandBuffer>();
                commandBuffers[evt] = list;
            }
            list.Add(buffer);
        }

        public void AddCommandBufferAsync(CameraEvent evt, CommandBuffer buffer, ComputeQueueType queueType)
        {
            AddCommandBuffer(evt, buffer);
        }

        public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            List<CommandBuffer> list;
            if (commandBuffers != null && commandBuffers.TryGetValue(evt, out list))
                list.RemoveAll(b => ReferenceEquals(b, buffer));
        }

        public void RemoveCommandBuffers(CameraEvent evt)
        {
            if (commandBuffers != null)
                commandBuffers.Remove(evt);
        }

        public void RemoveAllCommandBuffers()
        {
            commandBuffers = null;
        }

        public CommandBuffer[] GetCommandBuffers(CameraEvent evt)
        {
            List<CommandBuffer> list;
            if (commandBuffers != null && commandBuffers.TryGetValue(evt, out list))
                return list.ToArray();
            return new CommandBuffer[0];
        }

        internal static void ResetState()
        {
            currentCamera = null;
            onPreCull = null;
            onPreRender = null;
            onPostRender = null;
        }

        static IEnumerable<Camera> ActiveCameras()
        {
            return Object.FindObjectsOfType<Camera>().Where(c => c.isActiveAndEnabled);
        }

        float TargetWidth()
        {
            return targetTexture != null ? targetTexture.width : Screen.width;
        }

        float TargetHeight()
        {
            return targetTexture != null ? targetTexture.height : Screen.height;
        }

        /// <summary>Half the height of the view at a distance in front of the camera.</summary>
        float HalfHeightAt(float distance)
        {
            return ortho ? orthoSize : distance * (float)Math.Tan(fov * Math.PI / 360.0);
        }

        Vector3 CameraPosition()
        {
            return transform != null ? transform.position : Vector3.zero;
        }

        Quaternion CameraRotation()
        {
            return transform != null ? transform.rotation : Quaternion.identity;
        }

        static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        static float[] ToArray(Matrix4x4 m)
        {
            return new[]
            {
                m.m00, m.m01, m.m02, m.m03,
                m.m10, m.m11, m.m12, m.m13,
                m.m20, m.m21, m.m22, m.m23,
                m.m30, m.m31, m.m32, m.m33
            };
        }

        static Matrix4x4 FromArray(float[] a)
        {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = a[0];
            m.m01 = a[1];
            m.m02 = a[2];
            m.m03 = a[3];
            m.m10 = a[4];
            m.m11 = a[5];
            m.m12 = a[6];
            m.m13 = a[7];
            m.m20 = a[8];
            m.m21 = a[9];
            m.m22 = a[10];
            m.m23 = a[11];
            m.m30 = a[12];
            m.m31 = a[13];
            m.m32 = a[14];
            m.m33 = a[15];
            return m;
        }

        static Matrix4x4 Multiply(Matrix4x4 left, Matrix4x4 right)
        {
            float[] a = ToArray(left);
            float[] b = ToArray(right);
            float[] r = new float[16];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    for (int k = 0; k < 4; k++)
                        r[row * 4 + column] += a[row * 4 + k] * b[k * 4 + column];
            return FromArray(r);
        }

        /// <summary>The inverse by Gauss-Jordan elimination; the zero matrix when it has none.</summary>
        static Matrix4x4 Inverse(Matrix4x4 matrix)
        {
            double[,] a = new double[4, 8];
            float[] source = ToArray(matrix);
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                    a[row, column] = source[row * 4 + column];
                a[row, 4 + row] = 1.0;
            }
            for (int column = 0; column < 4; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < 4; row++)
                    if (Math.Abs(a[row, column]) > Math.Abs(a[pivot, column]))
                        pivot = row;
                if (Math.Abs(a[pivot, column]) < 1e-12)
                    return new Matrix4x4();
                for (int k = 0; k < 8; k++)
                {
                    double swap = a[column, k];
                    a[column, k] = a[pivot, k];
                    a[pivot, k] = swap;
                }
                double divisor = a[column, column];
                for (int k = 0; k < 8; k++)
                    a[column, k] /= divisor;
                for (int row = 0; row < 4; row++)
                {
                    if (row == column)
                        continue;
                    double factor = a[row, column];
                    for (int k = 0; k < 8; k++)
                        a[row, k] -= factor * a[column, k];
                }
            }
            float[] result = new float[16];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    result[row * 4 + column] = (float)a[row, 4 + column];
            return FromArray(result);
        }
    }

    /// <summary>A 3D collider. Only its box (axis-aligned, rotation ignored) takes part in raycasts.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        /// <summary>The collider's world box, if it has one.</summary>
        internal virtual bool GetWorldBox(out Vector3 min, out Vector3 max)
        {
            min = Vector3.zero;
            max = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;

        public Vector3 size { get; set; } = Vector3.one;

        internal override bool GetWorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
            Vector3 half = new Vector3(Math.Abs(size.x * scale.x) / 2f, Math.Abs(size.y * scale.y) / 2f, Math.Abs(size.z * scale.z) / 2f);
            min = middle - half;
            max = middle + half;
            return true;
        }
    }

    /// <summary>A 2D collider. Only its box (axis-aligned, rotation ignored) takes part in queries.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Vector2 offset { get; set; } = Vector2.zero;

        /// <summary>The collider's world box, if it has one.</summary>
        internal virtual bool GetWorldBox(out Vector2 min, out Vector2 max)
        {
            min = Vector2.zero;
            max = Vector2.zero;
            return false;
        }

        /// <summary>The box of a local rectangle centred on offset + localCenter, scaled by the transform.</summary>
        internal bool WorldBox(Vector2 localCenter, Vector2 localSize, out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 position = transform.position;
            Vector2 middle = new Vector2(position.x + (offset.x + localCenter.x) * scale.x, position.y + (offset.y + localCenter.y) * scale.y);
            Vector2 half = new Vector2(Math.Abs(localSize.x * scale.x) / 2f, Math.Abs(localSize.y * scale.y) / 2f);
            min = middle - half;
            max = middle + half;
            return true;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override bool GetWorldBox(out Vector2 min, out Vector2 max)
        {
            return WorldBox(Vector2.zero, size, out min, out max);
        }
    }

    /// <summary>A 2D rigidbody; the Physics2D bindings take it as an argument.</summary>
    public class Rigidbody2D : Component
    {
    }

    /// <summary>A 2D joint; nothing is simulated, so it never breaks.</summary>
    public class Joint2D : Behaviour
    {
    }

    /// <summary>A 3D contact report. Nothing is simulated, so none is ever made by the engine here.</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    /// <summary>A 2D contact report. Nothing is simulated, so none is ever made by the engine here.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }

        public Collider2D otherCollider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }

        public Vector2 normal { get; internal set; }

        public Collider2D collider { get; internal set; }

        public Collider2D otherCollider { get; internal set; }
    }

    /// <summary>What a 2D query keeps: triggers or not, and the layers in layerMask when useLayerMask.</summary>
    public struct ContactFilter2D
    {
        public bool useTriggers;
        public bool useLayerMask;
        public LayerMask layerMask;

        internal bool Keeps(Collider2D collider)
        {
            if (!useTriggers && collider.isTrigger)
                return false;
            return !useLayerMask || (layerMask.value & (1 << collider.gameObject.layer)) != 0;
        }
    }

    /// <summary>A character controller's hit report; nothing moves a controller here, so none is made.</summary>
    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    /// <summary>The result of a 2D raycast: true when it hit a collider.</summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Vector2 point { get; set; }

        public Vector2 normal { get; set; }

        public float distance { get; set; }

        public float fraction { get; set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    /// <summary>3D physics queries against the boxes of the enabled colliders of active objects.</summary>
    public class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>The nearest collider box the ray enters within maxDistance; a ray starting inside a box does not hit it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0)
                    continue;
                Vector3 min;
                Vector3 max;
                if (!collider.GetWorldBox(out min, out max))
                    continue;
                float distance;
                Vector3 normal;
                if (!RayBox(ray.origin, ray.direction, min, max, out distance, out normal) || distance > maxDistance)
                    continue;
                if (!found || distance < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = distance, normal = normal, point = ray.origin + ray.direction * distance };
                    found = true;
                }
            }
            return found;
        }

        static bool RayBox(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float distance, out Vector3 normal)
        {
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            int enterAxis = -1;
            float enterSign = 0f;
            distance = 0f;
            normal = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-9f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis])
                        return false;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis];
                float t2 = (hi[axis] - o[axis]) / d[axis];
                float sign = -Math.Sign(d[axis]);
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > enter)
                {
                    enter = t1;
                    enterAxis = axis;
                    enterSign = sign;
                }
                exit = Math.Min(exit, t2);
            }
            if (enterAxis < 0 || enter < 0f || enter > exit)
                return false;
            distance = enter;
            normal = new Vector3(enterAxis == 0 ? enterSign : 0f, enterAxis == 1 ? enterSign : 0f, enterAxis == 2 ? enterSign : 0f);
            return true;
        }
    }

    /// <summary>
    /// 2D physics queries against the boxes of the enabled 2D colliders of active objects. No body is
    /// simulated, so there are no contact points (the engine sends only trigger messages).
    /// </summary>
    public class Physics2D
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        public static bool queriesHitTriggers { get; set; } = true;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return Raycast(origin, direction, distance, DefaultRaycastLayers);
        }

        /// <summary>
        /// The nearest collider the ray meets within distance. A ray starting inside a collider hits it at
        /// distance 0, so a zero direction finds the collider under a point, as in Unity.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 dir = length > 0f ? new Vector2(direction.x / length, direction.y / length) : Vector2.zero;
            RaycastHit2D best = new RaycastHit2D();
            bool found = false;
            foreach (Collider2D collider in Colliders(layerMask))
            {
                Vector2 min;
                Vector2 max;
                if (!collider.GetWorldBox(out min, out max))
                    continue;
                float hitDistance;
                Vector2 normal;
                if (!RayBox(origin, dir, min, max, out hitDistance, out normal) || hitDistance > distance)
                    continue;
                if (!found || hitDistance < best.distance)
                {
                    Vector2 point = new Vector2(origin.x + dir.x * hitDistance, origin.y + dir.y * hitDistance);
                    best = new RaycastHit2D
                    {
                        collider = collider,
                        distance = hitDistance,
                        normal = normal,
                        point = point,
                        fraction = float.IsInfinity(distance) || distance <= 0f ? 0f : hitDistance / distance
                    };
                    found = true;
                }
            }
            return best;
        }

        /// <summary>The colliders whose boxes meet the rectangle with corners pointA and pointB, into results.</summary>
        public static int OverlapArea(Vector2 pointA, Vector2 pointB, ContactFilter2D contactFilter, Collider2D[] results)
        {
            return Fill(InArea(pointA, pointB, AllLayers).Where(contactFilter.Keeps), results);
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            return OverlapAreaAll(pointA, pointB, DefaultRaycastLayers);
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            return InArea(pointA, pointB, layerMask).ToArray();
        }

        public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results)
        {
            return OverlapAreaNonAlloc(pointA, pointB, results, DefaultRaycastLayers);
        }

        public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results, int layerMask)
        {
            return Fill(InArea(pointA, pointB, layerMask), results);
        }

        /// <summary>The other colliders whose boxes meet the collider's box, into results.</summary>
        public static int OverlapCollider(Collider2D collider, ContactFilter2D contactFilter, Collider2D[] results)
        {
            Vector2 min;
            Vector2 max;
            if (collider == null || !collider.GetWorldBox(out min, out max))
                return 0;
            return Fill(InArea(min, max, AllLayers).Where(c => c != collider && contactFilter.Keeps(c)), results);
        }

        public static int GetContacts(Collider2D collider1, Collider2D collider2, ContactFilter2D contactFilter, ContactPoint2D[] contacts)
        {
            return 0;
        }

        public static int GetContacts(Collider2D collider, ContactPoint2D[] contacts)
        {
            return 0;
        }

        public static int GetContacts(Collider2D collider, ContactFilter2D contactFilter, ContactPoint2D[] contacts)
        {
            return 0;
        }

        public static int GetContacts(Collider2D collider, Collider2D[] colliders)
        {
            return 0;
        }

        public static int GetContacts(Collider2D collider, ContactFilter2D contactFilter, Collider2D[] colliders)
        {
            return 0;
        }

        public static int GetContacts(Rigidbody2D rigidbody, ContactPoint2D[] contacts)
        {
            return 0;
        }

        public static int GetContacts(Rigidbody2D rigidbody, ContactFilter2D contactFilter, ContactPoint2D[] contacts)
        {
            return 0;
        }

        public static int GetContacts(Rigidbody2D rigidbody, Collider2D[] colliders)
        {
            return 0;
        }

        public static int GetContacts(Rigidbody2D rigidbody, ContactFilter2D contactFilter, Collider2D[] colliders)
        {
            return 0;
        }

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            return Object.FindObjectsOfType<Collider2D>()
                .Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger));
        }

        static IEnumerable<Collider2D> InArea(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            Vector2 areaMin = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
            Vector2 areaMax = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
            foreach (Collider2D collider in Colliders(layerMask))
            {
                Vector2 min;
                Vector2 max;
                if (collider.GetWorldBox(out min, out max) && min.x <= areaMax.x && max.x >= areaMin.x && min.y <= areaMax.y && max.y >= areaMin.y)
                    yield return collider;
            }
        }

        static int Fill(IEnumerable<Collider2D> found, Collider2D[] results)
        {
            int count = 0;
            foreach (Collider2D collider in found)
            {
                if (results == null || count >= results.Length)
                    break;
                results[count++] = collider;
            }
            return count;
        }

        static bool RayBox(Vector2 origin, Vector2 direction, Vector2 min, Vector2 max, out float distance, out Vector2 normal)
        {
            distance = 0f;
            normal = Vector2.zero;
            bool inside = origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y;
            if (inside)
            {
                normal = new Vector2(-direction.x, -direction.y);
                return true;
            }
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            Vector2 enterNormal = Vector2.zero;
            float[] o = { origin.x, origin.y };
            float[] d = { direction.x, direction.y };
            float[] lo = { min.x, min.y };
            float[] hi = { max.x, max.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-9f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis])
                        return false;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis];
                float t2 = (hi[axis] - o[axis]) / d[axis];
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > enter)
                {
                    enter = t1;
                    float sign = -Math.Sign(d[axis]);
                    enterNormal = axis == 0 ? new Vector2(sign, 0f) : new Vector2(0f, sign);
                }
                exit = Math.Min(exit, t2);
            }
            if (float.IsNegativeInfinity(enter) || enter < 0f || enter > exit)
                return false;
            distance = enter;
            normal = enterNormal;
            return true;
        }
    }

    /// <summary>A particle effect; no particles are made, only whether it plays is held.</summary>
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying
        {
            // Stays true until Stop is called; in Unity it turns false on its own once a system
            // that does not loop has finished emitting and all its particles have died.
            get { return playing; }
        }

        public void Play()
        {
            Play(true);
        }

        /// <summary>Plays this system and, with withChildren, the systems on its children.</summary>
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system.playing = true;
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system.playing = false;
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren || gameObject == null)
                return new[] { this };
            return new[] { this }.Concat(GetComponentsInChildren<ParticleSystem>(true).Where(s => s != this));
        }
    }

    /// <summary>
    /// Draws an object (nothing is drawn here). Like Unity, reading material or materials gives this
    /// renderer its own copies of the shared materials the first time.
    /// </summary>
    public class Renderer : Component
    {
        Material[] shared;

        protected Renderer()
        {
            Material initial = new Material(Shader.Find(DefaultShaderName()));
            initial.name = DefaultMaterialName();
            shared = new[] { initial };
        }

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                if (shared.Length == 0)
                    shared = new Material[1];
                shared[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        public Material material
        {
            get
            {
                OwnMaterials();
                return shared.Length > 0 ? shared[0] : null;
            }
            set
            {
                sharedMaterial = value;
                if (value != null)
                    value.ownerId = GetInstanceID();
            }
        }

        public Material[] materials
        {
            get
            {
                OwnMaterials();
                return (Material[])shared.Clone();
            }
            set
            {
                sharedMaterials = value;
                foreach (Material m in shared)
                    if (m != null)
                        m.ownerId = GetInstanceID();
            }
        }

        internal virtual string DefaultShaderName()
        {
            return "Standard";
        }

        internal virtual string DefaultMaterialName()
        {
            return "Default-Material";
        }

        void OwnMaterials()
        {
            int id = GetInstanceID();
            for (int i = 0; i < shared.Length; i++)
            {
                Material m = shared[i];
                if (m == null || m.ownerId == id)
                    continue;
                Material copy = new Material(m);
                copy.name = m.name + " (Instance)";
                copy.ownerId = id;
                shared[i] = copy;
            }
        }
    }

    /// <summary>The renderer that comes with every ParticleSystem.</summary>
    public class ParticleSystemRenderer : Renderer
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        internal override string DefaultShaderName()
        {
            return "Sprites/Default";
        }

        internal override string DefaultMaterialName()
        {
            return "Sprites-Default";
        }
    }

    /// <summary>A line through positionCount points; the points and widths are held.</summary>
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, Math.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= positions.Length)
            {
                Debug.LogError("LineRenderer.GetPosition index out of bounds!");
                return Vector3.zero;
            }
            return positions[index];
        }

        internal override string DefaultShaderName()
        {
            return "Sprites/Default";
        }
    }

    /// <summary>Holds the mesh a MeshRenderer draws. Like Unity, reading mesh gives this filter its own copy.</summary>
    public class MeshFilter : Component
    {
        Mesh meshValue;
        bool ownsMesh;

        public Mesh sharedMesh
        {
            get { return meshValue; }
            set
            {
                meshValue = value;
                ownsMesh = false;
            }
        }

        /// <summary>A new empty mesh when none is set, else an own copy of the shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (meshValue == null)
                {
                    meshValue = new Mesh();
                    ownsMesh = true;
                }
                else if (!ownsMesh)
                {
                    Mesh copy = new Mesh();
                    copy.name = meshValue.name + " Instance";
                    copy.vertices = meshValue.vertices;
                    copy.uv = meshValue.uv;
                    copy.triangles = meshValue.triangles;
                    copy.normals = meshValue.normals;
                    meshValue = copy;
                    ownsMesh = true;
                }
                return meshValue;
            }
            set
            {
                meshValue = value;
                ownsMesh = true;
            }
        }
    }

    /// <summary>A light; nothing is lit, its settings are held.</summary>
    public class Light : Behaviour
    {
        public float range { get; set; } = 10f;

        public float spotAngle { get; set; } = 30f;

        public Texture cookie { get; set; }
    }

    /// <summary>The root of a UI tree; its settings are held.</summary>
    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }

        public float scaleFactor { get; set; } = 1f;

        public int sortingOrder { get; set; }

        public string sortingLayerName { get; set; } = "Default";

    }
}

namespace UnityEngine.Video
{
    public enum VideoAspectRatio
    {
        NoScaling = 0,
        FitVertically = 1,
        FitHorizontally = 2,
        FitInside = 3,
        FitOutside = 4,
        Stretch = 5
    }

    /// <summary>Plays a video from url; nothing is decoded or shown, so it plays until stopped.</summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        bool playing;
        EventHandler loopPointHandlers;

        /// <summary>Raised at the end of the video in Unity; nothing is decoded here, so never raised.</summary>
        public event EventHandler loopPointReached
        {
            add { loopPointHandlers += value; }
            remove { loopPointHandlers -= value; }
        }

        public string url { get; set; }

        public bool isLooping { get; set; }

        public bool playOnAwake { get; set; } = true;

        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;

        public bool isPlaying
        {
            get { return playing && isActiveAndEnabled; }
        }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        void OnEnable()
        {
            if (playOnAwake && !string.IsNullOrEmpty(url))
                Play();
        }

        void OnDisable()
        {
            playing = false;
        }
    }
}
