// Stand-in for the DragonBones runtime for Unity: the factory and the data it registers. Skeleton
// data (the DragonBones JSON: armatures, their slots and animations) and texture atlas data are read
// from text assets and kept by name; armatures are built from the registered data. Nothing is drawn,
// so texture atlases are only registered by name. Compiled twice: as DragonBones and, with the
// DORSAVIK symbol, as the maker's renamed copy DragonBonesDORSAVIK.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

#if DORSAVIK
namespace DragonBonesDORSAVIK
#else
namespace DragonBones
#endif
{
    /// <summary>Skeleton data read from a DragonBones JSON: its name and its armatures.</summary>
    public class DragonBonesData
    {
        public string name;
        internal readonly List<ArmatureData> armatures = new List<ArmatureData>();

        internal ArmatureData GetArmature(string armatureName)
        {
            if (string.IsNullOrEmpty(armatureName))
                return armatures.Count > 0 ? armatures[0] : null;
            return armatures.Find(a => a.name == armatureName);
        }
    }

    /// <summary>Texture atlas data read from an atlas JSON; kept by name only, since nothing is drawn.</summary>
    public class UnityTextureAtlasData
    {
        public string name;
        internal string imagePath;
    }

    internal sealed class ArmatureData
    {
        internal string name;
        internal readonly List<SlotData> slots = new List<SlotData>();
        internal readonly List<AnimationData> animations = new List<AnimationData>();

        internal AnimationData GetAnimation(string animationName)
        {
            return animations.Find(a => a.name == animationName);
        }
    }

    internal sealed class SlotData
    {
        internal string name;
        internal int displayIndex;
    }

    internal sealed class AnimationData
    {
        internal string name;
        internal float duration;
        internal int playTimes;
    }

    public class UnityFactory
    {
        /// <summary>Seconds an animation lasts when no registered data gives its duration.</summary>
        internal const float DefaultDuration = 1f;

        const int DefaultFrameRate = 24;

        static UnityFactory instance;

        readonly List<DragonBonesData> dragonBonesDataList = new List<DragonBonesData>();
        readonly Dictionary<string, DragonBonesData> dragonBonesDataMap = new Dictionary<string, DragonBonesData>();
        readonly Dictionary<string, DragonBonesData> dragonBonesDataByPath = new Dictionary<string, DragonBonesData>();
        readonly Dictionary<string, UnityTextureAtlasData> textureAtlasDataMap = new Dictionary<string, UnityTextureAtlasData>();
        readonly Dictionary<string, UnityTextureAtlasData> textureAtlasDataByPath = new Dictionary<string, UnityTextureAtlasData>();

        /// <summary>The shared factory.</summary>
        public static UnityFactory factory
        {
            get
            {
                if (instance == null)
                    instance = new UnityFactory();
                return instance;
            }
        }

        /// <summary>
        /// Loads the skeleton JSON at a Resources path and registers it under name, or under the JSON's
        /// own name when none is given. Data already registered under that name or loaded from that
        /// path is returned as it is. A path with no file gives blank data named by the path.
        /// </summary>
        public virtual DragonBonesData LoadDragonBonesData(string dragonBonesJSONPath, string name = null, float scale = 0.01f)
        {
            if (!string.IsNullOrEmpty(name) && dragonBonesDataMap.TryGetValue(name, out DragonBonesData existing))
                return existing;
            string path = ResourcePath(dragonBonesJSONPath);
            if (string.IsNullOrEmpty(name) && path != null && dragonBonesDataByPath.TryGetValue(path, out DragonBonesData loaded))
                return loaded;
            TextAsset asset = path == null ? null : Resources.Load<TextAsset>(path);
            // Skeleton data is art: a missing file is blank data, whose armatures are blank ones.
            if (asset == null)
                asset = new TextAsset("{}") { name = dragonBonesJSONPath };
            DragonBonesData data = LoadDragonBonesData(asset, name, scale);
            if (data != null)
                dragonBonesDataByPath[path] = data;
            return data;
        }

        /// <summary>Reads skeleton JSON from a text asset and registers it as the path overload does.</summary>
        public DragonBonesData LoadDragonBonesData(TextAsset dragonBonesJSON, string name = null, float scale = 0.01f)
        {
            if (dragonBonesJSON == null)
            {
                Debug.LogError("DragonBones: no skeleton data to load");
                return null;
            }
            if (!string.IsNullOrEmpty(name) && dragonBonesDataMap.TryGetValue(name, out DragonBonesData existing))
                return existing;
            DragonBonesData data = ParseDragonBonesData(dragonBonesJSON.text, dragonBonesJSON.name);
            if (data == null)
                return null;
            string key = !string.IsNullOrEmpty(name) ? name : !string.IsNullOrEmpty(data.name) ? data.name : dragonBonesJSON.name;
            if (string.IsNullOrEmpty(data.name))
                data.name = key;
            if (dragonBonesDataMap.TryGetValue(key, out DragonBonesData same))
            {
                Debug.LogWarning("DragonBones: data named " + key + " is already loaded");
                return same;
            }
            dragonBonesDataMap[key] = data;
            dragonBonesDataList.Add(data);
            return data;
        }

        /// <summary>
        /// Loads the texture atlas JSON at a Resources path and registers it under name, or under the
        /// JSON's own name. A path with no file gives blank data named by the path.
        /// </summary>
        public virtual UnityTextureAtlasData LoadTextureAtlasData(string textureAtlasJSONPath, string name = null, float scale = 1f, bool isUGUI = false)
        {
            string path = ResourcePath(textureAtlasJSONPath);
            if (path != null && textureAtlasDataByPath.TryGetValue(path, out UnityTextureAtlasData loaded))
                return loaded;
            TextAsset asset = path == null ? null : Resources.Load<TextAsset>(path);
            if (asset == null)
                asset = new TextAsset("{}") { name = textureAtlasJSONPath };
            UnityTextureAtlasData data = LoadTextureAtlasData(asset, name, scale);
            if (data != null)
                textureAtlasDataByPath[path] = data;
            return data;
        }

        /// <summary>Reads texture atlas JSON from a text asset and registers it.</summary>
        public UnityTextureAtlasData LoadTextureAtlasData(TextAsset textureAtlasJSON, string name = null, float scale = 1f)
        {
            if (textureAtlasJSON == null)
            {
                Debug.LogError("DragonBones: no texture atlas data to load");
                return null;
            }
            UnityTextureAtlasData data = new UnityTextureAtlasData();
            try
            {
                using (JsonDocument document = JsonDocument.Parse(Clean(textureAtlasJSON.text), JsonOptions))
                {
                    JsonElement root = document.RootElement;
                    if (root.ValueKind != JsonValueKind.Object)
                        throw new FormatException("the atlas is not a JSON object");
                    data.name = GetString(root, "name");
                    data.imagePath = GetString(root, "imagePath");
                }
            }
            catch (Exception e) when (e is JsonException || e is FormatException)
            {
                Debug.LogError("DragonBones: unreadable texture atlas data " + textureAtlasJSON.name + ": " + e.Message);
                return null;
            }
            if (!string.IsNullOrEmpty(name))
                data.name = name;
            if (string.IsNullOrEmpty(data.name))
                data.name = textureAtlasJSON.name;
            textureAtlasDataMap[data.name] = data;
            return data;
        }

        /// <summary>
        /// Builds the armature armatureName of the data registered as dragonBonesName (of any
        /// registered data when none is named) on a new GameObject named after the armature, or on the
        /// given GameObject. Without registered data for it (the art is missing) it is a blank armature.
        /// </summary>
        public UnityArmatureComponent BuildArmatureComponent(string armatureName, string dragonBonesName = "", string skinName = "", string textureAtlasName = "", GameObject gameObject = null, bool isUGUI = false)
        {
            DragonBonesData data;
            ArmatureData armatureData = FindArmatureData(armatureName, dragonBonesName, out data);
            if (gameObject == null)
                gameObject = new GameObject(armatureName);
            UnityArmatureComponent component = gameObject.GetComponent<UnityArmatureComponent>();
            if (component == null)
                component = gameObject.AddComponent<UnityArmatureComponent>();
            // Skeleton data is art: without it the armature is a blank one whose animations last the
            // default time.
            if (armatureData == null)
                component.armatureName = armatureName;
            else
                component.Build(armatureData, data.name);
            return component;
        }

        /// <summary>
        /// Shows texture in the slot in place of its display at displayIndex (the slot's current
        /// display when negative). There is no drawing here, so the slot just holds the texture.
        /// </summary>
        public void ReplaceSlotDisplay(string dragonBonesName, string armatureName, string slotName, string displayName, Slot slot, Texture2D texture, Material material = null, bool isUGUI = false, int displayIndex = -1)
        {
            if (slot == null)
                return;
            slot.ReplaceDisplay(displayIndex < 0 ? slot.displayIndex : displayIndex, texture);
        }

        /// <summary>Forgets every registered skeleton and texture atlas; built armatures keep playing.</summary>
        public virtual void Clear(bool disposeData = true)
        {
            dragonBonesDataList.Clear();
            dragonBonesDataMap.Clear();
            dragonBonesDataByPath.Clear();
            textureAtlasDataMap.Clear();
            textureAtlasDataByPath.Clear();
        }

        internal ArmatureData FindArmatureData(string armatureName, string dragonBonesName, out DragonBonesData data)
        {
            data = null;
            if (!string.IsNullOrEmpty(dragonBonesName))
            {
                if (!dragonBonesDataMap.TryGetValue(dragonBonesName, out data))
                    return null;
                return data.GetArmature(armatureName);
            }
            foreach (DragonBonesData candidate in dragonBonesDataList)
            {
                ArmatureData found = candidate.GetArmature(armatureName);
                if (found != null)
                {
                    data = candidate;
                    return found;
                }
            }
            return null;
        }

        static readonly JsonDocumentOptions JsonOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        /// <summary>A path given with a Resources folder or a file extension, as a Resources.Load path.</summary>
        static string ResourcePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            path = path.Replace('\\', '/');
            int resources = path.LastIndexOf("Resources/", StringComparison.Ordinal);
            if (resources >= 0)
                path = path.Substring(resources + "Resources/".Length);
            foreach (string extension in new[] { ".json", ".txt", ".bytes" })
            {
                if (path.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    return path.Substring(0, path.Length - extension.Length);
            }
            return path;
        }

        static string Clean(string text)
        {
            return (text ?? "").TrimStart('\uFEFF');
        }

        static DragonBonesData ParseDragonBonesData(string json, string assetName)
        {
            try
            {
                using (JsonDocument document = JsonDocument.Parse(Clean(json), JsonOptions))
                {
                    JsonElement root = document.RootElement;
                    if (root.ValueKind != JsonValueKind.Object)
                        throw new FormatException("the skeleton is not a JSON object");
                    DragonBonesData data = new DragonBonesData { name = GetString(root, "name") };
                    int frameRate = GetInt(root, "frameRate", DefaultFrameRate);
                    if (root.TryGetProperty("armature", out JsonElement armatures) && armatures.ValueKind == JsonValueKind.Array)
                    {
                        foreach (JsonElement armature in armatures.EnumerateArray())
                            data.armatures.Add(ParseArmature(armature, frameRate));
                    }
                    return data;
                }
            }
            catch (Exception e) when (e is JsonException || e is FormatException || e is InvalidOperationException)
            {
                Debug.LogError("DragonBones: unreadable skeleton data " + assetName + ": " + e.Message);
                return null;
            }
        }

        static ArmatureData ParseArmature(JsonElement element, int dataFrameRate)
        {
            ArmatureData armature = new ArmatureData { name = GetString(element, "name") ?? "" };
            int frameRate = GetInt(element, "frameRate", dataFrameRate);
            if (frameRate <= 0)
                frameRate = DefaultFrameRate;
            if (element.TryGetProperty("slot", out JsonElement slots) && slots.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement slot in slots.EnumerateArray())
                    armature.slots.Add(new SlotData { name = GetString(slot, "name") ?? "", displayIndex = GetInt(slot, "displayIndex", 0) });
            }
            if (element.TryGetProperty("animation", out JsonElement animations) && animations.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement animation in animations.EnumerateArray())
                {
                    int frames = Math.Max(GetInt(animation, "duration", 1), 1);
                    armature.animations.Add(new AnimationData
                    {
                        name = GetString(animation, "name") ?? "",
                        duration = (float)frames / frameRate,
                        playTimes = Math.Max(GetInt(animation, "playTimes", 1), 0)
                    });
                }
            }
            return armature;
        }

        static string GetString(JsonElement element, string property)
        {
            if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty(property, out JsonElement value))
                return null;
            if (value.ValueKind == JsonValueKind.String)
                return value.GetString();
            if (value.ValueKind == JsonValueKind.Number)
                return value.GetRawText();
            return null;
        }

        static int GetInt(JsonElement element, string property, int fallback)
        {
            if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty(property, out JsonElement value))
                return fallback;
            if (value.ValueKind == JsonValueKind.Number)
                return (int)Math.Round(value.GetDouble());
            if (value.ValueKind == JsonValueKind.String && double.TryParse(value.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed))
                return (int)Math.Round(parsed);
            return fallback;
        }
    }
}
