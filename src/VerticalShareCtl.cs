/*
 * Encodes a texture as PNG and writes it to one fixed file under the persistent data folder,
 * creating the folder on first use.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 竖屏分享页的图片保存：把生成的邀请二维码图片保存为 persistentDataPath/GameShare/gift.png，
/// GiftCtl.GotoShare 把这个文件交给原生分享（Share）。
/// </summary>
public class VerticalShareCtl : MonoBehaviour
{
    /// <summary>
    /// 分享图片目录
    /// </summary>
    private const string ShareDirectory = "GameShare";
    /// <summary>
    /// 分享图片文件名
    /// </summary>
    private const string ShareImageName = "gift.png";

    /// <summary>
    /// 保存图片（PNG），已有的图片被替换
    /// </summary>
    public void SaveImage(Texture2D texture)
    {
        // The path never changes, and File.WriteAllBytes overwrites an existing file, so each save
        // replaces the image from the previous one.
        string directory = Application.persistentDataPath + "/" + ShareDirectory;
        string path = directory + "/" + ShareImageName;
        try
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            byte[] bytes = texture.EncodeToPNG();
            File.WriteAllBytes(path, bytes);
            Debug.Log("SaveImage " + path);
        }
        catch (Exception ex)
        {
            // A failure is only logged, as an ordinary message, and the method still returns
            // normally, so the caller is not told that the file may be missing.
            Debug.Log("SaveImage Exception ex=" + ex.Message);
        }
    }
}
