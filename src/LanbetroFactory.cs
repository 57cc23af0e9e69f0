/*
 * Loads DragonBones skeleton and atlas data from text assets registered under a file path. When
 * nothing is registered under that exact path, the path itself is handed to the shared
 * UnityFactory instead. AddTextAsset must run before the load call that uses the same path string.
 * Textures given to AddTexture2D are discarded. BuildArmatureComponent passes every argument to
 * the shared factory unchanged.
 */
using System.Collections.Generic;
using DragonBones;
using UnityEngine;

/// <summary>
/// 龙骨工厂：下载到本地的骨骼json、图集json和图集贴图不在Resources里，先按文件路径登记
/// (AddTextAsset/AddTexture2D)，再用同样的路径加载，由DragonBones的共享工厂解析、按名称登记并构建骨架。
/// 未登记的路径按Resources路径交给共享工厂加载。
/// </summary>
public class LanbetroFactory
{
    /// <summary>
    /// Created on the first read of lanbetroFactory and kept from then on, since nothing else
    /// assigns it.
    /// </summary>
    private static LanbetroFactory instance;

    public static LanbetroFactory lanbetroFactory
    {
        get
        {
            if (instance == null)
            {
                instance = new LanbetroFactory();
            }
            return instance;
        }
    }

    /// <summary>
    /// Keyed by the exact path string, so a second AddTextAsset with the same path replaces the
    /// earlier asset.
    /// </summary>
    private Dictionary<string, TextAsset> dicTextAsset = new Dictionary<string, TextAsset>();

    /// <summary>
    /// 登记一个文本资源(骨骼或图集json)，path为它的文件路径
    /// </summary>
    public void AddTextAsset(string path, TextAsset textAsset)
    {
        dicTextAsset[path] = textAsset;
    }

    /// <summary>
    /// 登记一张图集贴图，path为它的文件路径；贴图不参与数据解析，无需保存
    /// </summary>
    public void AddTexture2D(string path, Texture2D texture2D)
    {
    }

    /// <summary>
    /// 加载骨骼数据并以name登记；同名数据已登记时直接返回已有数据
    /// </summary>
    public DragonBonesData LoadDragonBonesData(string dragonBonesJSONPath, string name = null, float scale = 0.01f)
    {
        TextAsset textAsset;
        // A registered asset takes precedence, so a registered path never reaches the shared
        // factory as a path; "a/b.json" and "a\b.json" count as different keys.
        if (dicTextAsset.TryGetValue(dragonBonesJSONPath, out textAsset))
        {
            return UnityFactory.factory.LoadDragonBonesData(textAsset, name, scale);
        }
        return UnityFactory.factory.LoadDragonBonesData(dragonBonesJSONPath, name, scale);
    }

    /// <summary>
    /// 加载图集数据并以name登记。
    /// </summary>
    public UnityTextureAtlasData LoadTextureAtlasData(string textureAtlasJSONPath, string name = null, float scale = 1f, bool isUGUI = false)
    {
        // Same precedence as LoadDragonBonesData, with the two branches written in the opposite
        // order.
        TextAsset textAsset;
        if (!dicTextAsset.TryGetValue(textureAtlasJSONPath, out textAsset))
        {
            return UnityFactory.factory.LoadTextureAtlasData(textureAtlasJSONPath, name, scale, isUGUI);
        }
        return UnityFactory.factory.LoadTextureAtlasData(textAsset, name, scale);
    }

    /// <summary>
    /// 用已登记的数据dragonBonesName构建骨架armatureName
    /// </summary>
    public UnityArmatureComponent BuildArmatureComponent(string armatureName, string dragonBonesName = "", string skinName = "", string textureAtlasName = "", GameObject gameObject = null, bool isUGUI = false)
    {
        return UnityFactory.factory.BuildArmatureComponent(armatureName, dragonBonesName, skinName, textureAtlasName, gameObject, isUGUI);
    }
}
