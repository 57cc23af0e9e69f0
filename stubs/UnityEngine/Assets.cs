// Part of the stand-in for the Unity engine (UnityEngine): the art and data assets (textures, sprites,
// materials, shaders, meshes, audio clips, fonts, animation assets) and AssetBundle. Nothing is drawn
// or heard: an asset holds its values. Every asset type has a parameterless constructor, because
// Resources makes blank placeholders through it; a blank texture is 2x2 and a blank clip lasts 1 s.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The base of all textures: a size and, once pixels were written, an RGBA pixel buffer.</summary>
    public class Texture : Object
    {
        int textureWidth;
        int textureHeight;
        Color[] pixels;

        internal Texture() : this(2, 2)
        {
        }

        internal Texture(int width, int height)
        {
            textureWidth = width;
            textureHeight = height;
        }

        public virtual int width
        {
            get { return textureWidth; }
        }

        public virtual int height
        {
            get { return textureHeight; }
        }

        /// <summary>Changes the size; the pixels are lost, as after a resize in Unity.</summary>
        internal void Resize(int newWidth, int newHeight)
        {
            textureWidth = newWidth;
            textureHeight = newHeight;
            pixels = null;
            PixelsChanged();
        }

        /// <summary>The pixel buffer, bottom row first, or null while no pixel was ever written.</summary>
        internal Color[] PixelsOrNull()
        {
            return pixels;
        }

        internal void SetPixelsRaw(Color[] newPixels)
        {
            pixels = newPixels;
            PixelsChanged();
        }

        /// <summary>The pixel buffer, made (filled with the default colour) on first write.</summary>
        internal Color[] WritablePixels()
        {
            if (pixels == null)
            {
                pixels = new Color[Math.Max(0, textureWidth * textureHeight)];
                Color fill = DefaultPixel();
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = fill;
            }
            PixelsChanged();
            return pixels;
        }

        /// <summary>The colour of a pixel that was never written.</summary>
        internal virtual Color DefaultPixel()
        {
            return new Color(0f, 0f, 0f, 0f);
        }

        internal virtual void PixelsChanged()
        {
        }
    }

    /// <summary>
    /// A texture in memory. LoadImage reads the size from PNG and JPEG headers and keeps the file's
    /// bytes; the image itself is not decoded, so its pixels read as opaque white until written.
    /// </summary>
    public class Texture2D : Texture
    {
        byte[] imageBytes;
        bool imageIsPng;

        internal Texture2D()
        {
        }

        public Texture2D(int width, int height) : base(width, height)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
        {
            format = textureFormat;
        }

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        /// <summary>
        /// Takes the size from a PNG or JPEG file. Anything else fails, and the texture becomes the
        /// 8x8 "missing image" texture, as in Unity.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            int imageWidth;
            int imageHeight;
            bool png;
            if (data == null || !ReadImageSize(data, out imageWidth, out imageHeight, out png))
            {
                imageBytes = null;
                Resize(8, 8);
                return false;
            }
            Resize(imageWidth, imageHeight);
            format = png ? TextureFormat.RGBA32 : TextureFormat.RGB24;
            imageBytes = (byte[])data.Clone();
            imageIsPng = png;
            return true;
        }

        /// <summary>
        /// The PNG bytes loaded by LoadImage when no pixel changed since, otherwise a PNG made from the
        /// pixel buffer.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            if (imageBytes != null && imageIsPng)
                return (byte[])imageBytes.Clone();
            return PngWriter.Encode(width, height, PixelsOrNull(), DefaultPixel());
        }

        public Color GetPixel(int x, int y)
        {
            Color[] current = PixelsOrNull();
            if (current == null || width <= 0 || height <= 0)
                return DefaultPixel();
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return current[y * width + x];
        }

        /// <summary>Bilinear sample at normalized coordinates (u, v), clamped at the edges.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f;
            float fy = v * height - 0.5f;
            int x0 = (int)Math.Floor(fx);
            int y0 = (int)Math.Floor(fy);
            float tx = fx - x0;
            float ty = fy - y0;
            Color bottom = Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Lerp(bottom, top, ty);
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
                return;
            WritablePixels()[y * width + x] = color;
        }

        /// <summary>
        /// Copies a rectangle of the screen into the texture at (destX, destY). Nothing is rendered, so
        /// the pixels read are opaque black.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Color black = new Color(0f, 0f, 0f, 1f);
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, black);
        }

        /// <summary>Uploads to the GPU in Unity; the pixels are already kept here.</summary>
        public void Apply()
        {
        }

        internal override Color DefaultPixel()
        {
            return imageBytes != null ? new Color(1f, 1f, 1f, 1f) : base.DefaultPixel();
        }

        internal override void PixelsChanged()
        {
            // The file bytes no longer describe the texture once its pixels change.
            imageBytes = null;
        }

        static Color Lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        /// <summary>Reads the size from a PNG IHDR chunk or a JPEG start-of-frame segment.</summary>
        internal static bool ReadImageSize(byte[] data, out int imageWidth, out int imageHeight, out bool png)
        {
            imageWidth = 0;
            imageHeight = 0;
            png = false;
            byte[] pngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data.Length >= 24 && data.Take(8).SequenceEqual(pngSignature))
            {
                imageWidth = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                imageHeight = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                png = true;
                return imageWidth > 0 && imageHeight > 0;
            }
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                return false;
            int i = 2;
            while (i + 3 < data.Length)
            {
                if (data[i] != 0xFF)
                    return false;
                byte marker = data[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                {
                    i += 2;
                    continue;
                }
                int length = (data[i + 2] << 8) | data[i + 3];
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame)
                {
                    if (i + 8 >= data.Length)
                        return false;
                    imageHeight = (data[i + 5] << 8) | data[i + 6];
                    imageWidth = (data[i + 7] << 8) | data[i + 8];
                    return imageWidth > 0 && imageHeight > 0;
                }
                if (marker == 0xD9 || marker == 0xDA)
                    return false;
                i += 2 + length;
            }
            return false;
        }
    }

    /// <summary>Writes an 8-bit RGBA PNG, the format Unity's EncodeToPNG produces.</summary>
    internal static class PngWriter
    {
        static uint[] crcTable;

        internal static byte[] Encode(int width, int height, Color[] pixels, Color fill)
        {
            width = Math.Max(1, width);
            height = Math.Max(1, height);
            byte[] raw = new byte[height * (1 + width * 4)];
            int o = 0;
            // PNG stores the top row first; the pixel buffer keeps the bottom row first, as Unity does.
            for (int y = height - 1; y >= 0; y--)
            {
                raw[o++] = 0;
                for (int x = 0; x < width; x++)
                {
                    int index = y * width + x;
                    Color c = pixels != null && index < pixels.Length ? pixels[index] : fill;
                    raw[o++] = ToByte(c.r);
                    raw[o++] = ToByte(c.g);
                    raw[o++] = ToByte(c.b);
                    raw[o++] = ToByte(c.a);
                }
            }
            byte[] compressed;
            using (MemoryStream buffer = new MemoryStream())
            {
                using (ZLibStream zlib = new ZLibStream(buffer, CompressionLevel.Optimal, true))
                    zlib.Write(raw, 0, raw.Length);
                compressed = buffer.ToArray();
            }
            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                byte[] header = new byte[13];
                WriteBigEndian(header, 0, (uint)width);
                WriteBigEndian(header, 4, (uint)height);
                header[8] = 8;
                header[9] = 6;
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
        }

        static void WriteBigEndian(byte[] target, int offset, uint value)
        {
            target[offset] = (byte)(value >> 24);
            target[offset + 1] = (byte)(value >> 16);
            target[offset + 2] = (byte)(value >> 8);
            target[offset + 3] = (byte)value;
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] chunk = new byte[12 + data.Length];
            WriteBigEndian(chunk, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++)
                chunk[4 + i] = (byte)type[i];
            Array.Copy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, Crc(chunk, 4, 4 + data.Length));
            stream.Write(chunk, 0, chunk.Length);
        }

        static uint Crc(byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++)
                crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }

    /// <summary>A render target. Nothing renders into it; Graphics.CopyTexture copies its pixels.</summary>
    public class RenderTexture : Texture
    {
        internal RenderTexture()
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : base(width, height)
        {
            this.depth = depth;
            this.format = format;
        }

        /// <summary>A new render texture with the size and format of another one (not its pixels).</summary>
        public RenderTexture(RenderTexture textureToCopy) : base(textureToCopy.width, textureToCopy.height)
        {
            depth = textureToCopy.depth;
            format = textureToCopy.format;
        }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; } = RenderTextureFormat.ARGB32;
    }

    /// <summary>A cube texture a camera can render into; only held.</summary>
    public class Cubemap : Texture
    {
        internal Cubemap()
        {
        }
    }

    /// <summary>A rectangle of a texture, drawn by sprite renderers and UI images.</summary>
    public class Sprite : Object
    {
        Texture2D spriteTexture;
        Rect spriteRect;
        Vector2 normalizedPivot = new Vector2(0.5f, 0.5f);
        bool rectSet;

        internal Sprite()
        {
        }

        /// <summary>The pivot is given normalized (0..1) over the rectangle, as in Unity.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null)
                throw new ArgumentNullException("texture");
            Sprite sprite = new Sprite();
            sprite.spriteTexture = texture;
            sprite.spriteRect = rect;
            sprite.rectSet = true;
            sprite.normalizedPivot = pivot;
            sprite.pixelsPerUnit = pixelsPerUnit;
            return sprite;
        }

        /// <summary>A blank sprite (a Resources placeholder) has a blank texture of its own.</summary>
        public Texture2D texture
        {
            get
            {
                if (spriteTexture == null)
                {
                    spriteTexture = new Texture2D();
                    spriteTexture.name = name;
                }
                return spriteTexture;
            }
        }

        /// <summary>The rectangle of the texture in pixels; a blank sprite covers its whole texture.</summary>
        public Rect rect
        {
            get { return rectSet ? spriteRect : new Rect(0f, 0f, texture.width, texture.height); }
        }

        /// <summary>The pivot in pixels from the rectangle's lower left corner.</summary>
        public Vector2 pivot
        {
            get { return new Vector2(normalizedPivot.x * rect.width, normalizedPivot.y * rect.height); }
        }

        public float pixelsPerUnit { get; private set; } = 100f;
    }

    /// <summary>A shader, known by name. Every shader name exists in the stand-in.</summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        internal Shader()
        {
        }

        /// <summary>The same Shader object for the same name, as Unity returns.</summary>
        public static Shader Find(string name)
        {
            if (name == null)
                return null;
            lock (shaders)
            {
                Shader shader;
                if (!shaders.TryGetValue(name, out shader) || shader == null)
                {
                    shader = new Shader();
                    shader.name = name;
                    shaders[name] = shader;
                }
                return shader;
            }
        }
    }

    /// <summary>A material: a shader and the property values set on it.</summary>
    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>The instance id of the renderer this material is the own copy of, 0 when shared.</summary>
        internal int ownerId;

        internal Material()
        {
            shader = Shader.Find("Standard");
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        /// <summary>A copy of another material: its shader and every property value.</summary>
        public Material(Material source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            name = source.name;
            shader = source.shader;
            floats = new Dictionary<string, float>(source.floats);
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Shader shader { get; set; }

        /// <summary>The "_Color" property; white until set.</summary>
        public Color color { get; set; } = Color.white;

        /// <summary>The "_MainTex" property.</summary>
        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture value;
            return textures.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>Mesh geometry; held only.</summary>
    public class Mesh : Object
    {
        Vector3[] meshVertices = new Vector3[0];
        Vector2[] meshUv = new Vector2[0];
        int[] meshTriangles = new int[0];
        Vector3[] meshNormals = new Vector3[0];

        public Mesh()
        {
        }

        /// <summary>Getters return copies, as Unity's do.</summary>
        public Vector3[] vertices
        {
            get { return (Vector3[])meshVertices.Clone(); }
            set { meshVertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])meshUv.Clone(); }
            set { meshUv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        public int[] triangles
        {
            get { return (int[])meshTriangles.Clone(); }
            set { meshTriangles = value == null ? new int[0] : (int[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])meshNormals.Clone(); }
            set { meshNormals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        /// <summary>Face normals averaged into each vertex, as Unity computes them.</summary>
        public void RecalculateNormals()
        {
            Vector3[] result = new Vector3[meshVertices.Length];
            for (int i = 0; i + 2 < meshTriangles.Length; i += 3)
            {
                int a = meshTriangles[i];
                int b = meshTriangles[i + 1];
                int c = meshTriangles[i + 2];
                if (a >= result.Length || b >= result.Length || c >= result.Length)
                    continue;
                Vector3 u = meshVertices[b] - meshVertices[a];
                Vector3 v = meshVertices[c] - meshVertices[a];
                Vector3 face = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
                result[a] = result[a] + face;
                result[b] = result[b] + face;
                result[c] = result[c] + face;
            }
            for (int i = 0; i < result.Length; i++)
                result[i] = Vector3.Normalize(result[i]);
            meshNormals = result;
        }
    }

    /// <summary>
    /// Audio data. Nothing is decoded or heard: a clip has a length (samples / frequency), which is
    /// what an AudioSource plays for. A blank clip lasts 1 second.
    /// </summary>
    public class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        public int samples { get; } = 44100;

        public int frequency { get; } = 44100;

        /// <summary>The length in seconds.</summary>
        public float length
        {
            get { return frequency <= 0 ? 0f : (float)samples / frequency; }
        }
    }

    /// <summary>
    /// An asset bundle file. Its content is not decoded: a bundle is a loaded file, and LoadAsset of a
    /// GameObject finds the prefab through Resources (or gives a blank placeholder named by the
    /// asset). Loading the same file twice fails with an error until the first one is unloaded, as in
    /// Unity.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loadedBundles = new List<AssetBundle>();

        string sourcePath;
        bool unloaded;

        internal AssetBundle()
        {
        }

        /// <summary>Null with an error log when the file is missing or already loaded.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string fullPath = Path.GetFullPath(path);
            if (loadedBundles.Any(b => b.sourcePath == fullPath))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.name = Path.GetFileName(path);
            bundle.sourcePath = fullPath;
            loadedBundles.Add(bundle);
            return bundle;
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles()
        {
            return loadedBundles.ToArray();
        }

        /// <summary>
        /// A GameObject (or a component of one) is the prefab Resources finds by the asset's name, else
        /// a blank object named by it; any other asset is a blank placeholder named by it.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (unloaded)
            {
                Debug.LogError("AssetBundle '" + this.name + "' was unloaded; LoadAsset(\"" + name + "\") returns null.");
                return null;
            }
            string assetName = Path.GetFileNameWithoutExtension(name);
            if (typeof(T) == typeof(Object) || typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
            {
                GameObject prefab = Resources.Load<GameObject>(name) ?? Resources.Load<GameObject>(assetName) ?? new GameObject(assetName, true);
                if (typeof(Component).IsAssignableFrom(typeof(T)))
                    return (T)(Object)prefab.GetComponent(typeof(T));
                return (T)(Object)prefab;
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = assetName;
            return asset;
        }

        /// <summary>Frees the file so that it can be loaded again.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            loadedBundles.Remove(this);
        }
    }
}
