/*
 * Loads remote images into UI sprites with an on-disk cache, through one lazily created singleton
 * that lives on its own persistent GameObject. Each URL maps to a PNG file named by its MD5 hash
 * under the ImageCache folder. On a cache hit the file is read back through a file URL; on a miss
 * the image is downloaded, re-encoded to PNG and saved before use. SetImage starts the work on
 * this component and reports success as a bool, while SetImageBlock is an enumerator the caller
 * runs, and it hands back the Sprite itself or null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.IO;
public class AsyncImageBehaviour : MonoBehaviour
{
    /// <summary>
    /// Shared by every SetImage call: a placeholderName overwrites it, and the loaded sprite then
    /// stays here for later calls that pass no name.
    /// </summary>
    public Sprite placeholder;
    static AsyncImageBehaviour _instance = null;
    public static AsyncImageBehaviour GetInstance()
    {
        return Instance;
    }

    public static AsyncImageBehaviour Instance
    {
        get
        {
            // The first access builds a GameObject, marks it to survive scene loads so coroutines
            // started on it keep running, and prepares the cache folder before handing the
            // instance out.
            if (_instance == null)
            {
                GameObject imageLoader = new GameObject("AsyncImageBehaviour");
                _instance = imageLoader.AddComponent<AsyncImageBehaviour>();
                DontDestroyOnLoad(imageLoader);
                _instance.Init();
            }
            return _instance;
        }
    }
    /// <summary>
    /// A failure to create the folder is swallowed and true is returned anyway; the loading methods
    /// then see the folder missing and report failure.
    /// </summary>
    public bool Init()
    {
        if (!Directory.Exists(path))
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (System.Exception)
            {

            }
        }
        return true;
    }

    /// <summary>
    /// 异步BLOCK方式请求网络图片
    /// </summary>
    /// <param name="url"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator SetImageBlock(string url, System.Action<Sprite> callback)
    {
        // Nothing runs until the caller starts this enumerator, e.g. with StartCoroutine; a
        // missing folder or empty URL then answers null at once, before any request.
        if (!Directory.Exists(path))
        {
            callback.Invoke(null);
            yield break;
        }
        if (string.IsNullOrEmpty(url))
        {
            callback.Invoke(null);
            yield break;
        }
        //如果本地已经存在，读取本地
        if (File.Exists(path + GetFileName(url)))
        {
            // Cache hit: the saved PNG is read through a file URL so the same texture handler
            // decodes it as for a download.
            string fileUrl = PathHelper.AddFileProtocol(path + GetFileName(url));
            using (UnityWebRequest localWRequest = new UnityWebRequest(fileUrl))
            {
                DownloadHandlerTexture localHandler = new DownloadHandlerTexture(true);
                localWRequest.downloadHandler = localHandler;
                yield return localWRequest.SendWebRequest();

                if (string.IsNullOrEmpty(localWRequest.error))
                {
                    Texture2D texture = localHandler.texture;
                    Sprite tempSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                    callback.Invoke(tempSprite);
                }
                else
                {
                    callback.Invoke(null);
                }
            }
        }
        else
        {
            //如果本地不存在去网上获取
            using (UnityWebRequest webRequest = new UnityWebRequest(url))
            {
                // The texture must stay readable, as requested by true here, because EncodeToPNG
                // below reads its pixels.
                DownloadHandlerTexture handler = new DownloadHandlerTexture(true);
                webRequest.downloadHandler = handler;
                yield return webRequest.SendWebRequest();
                if (string.IsNullOrEmpty(webRequest.error))
                {
                    Texture2D texture = handler.texture;

                    //本地保存 防止下次请求
                    byte[] bytes;
                    // A failed encode or write is only logged; the sprite is still delivered and
                    // the next request for this URL downloads again.
                    try
                    {
                        bytes = texture.EncodeToPNG();
                        File.WriteAllBytes(path + GetFileName(url), bytes);
                    }
                    catch (System.Exception ex)
                    {
                        Debug.Log("Exception=" + ex.Message);
                    }

                    Sprite tempSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                    if (tempSprite != null)
                    {
                        callback.Invoke(tempSprite);
                    }
                }
                else
                {
                    callback.Invoke(null);
                }
            }
        }
    }
    /// <summary>
    /// Shows the placeholder straight away, then starts a cache read or a download on this
    /// component; callBack gets true only when a sprite reached a non-null image, and false for a
    /// missing folder, empty URL, failed request or null image.
    /// </summary>
    public void SetImage(string url, Image image, string placeholderName = null, System.Action<bool> callBack = null)
    {
        if (!Directory.Exists(path))
        {
            callBack?.Invoke(false);
            return;
        }
        //default placeholder
        if (!string.IsNullOrEmpty(placeholderName))
        {
            placeholder = Resources.Load<Sprite>(placeholderName);
        }
        //image is not null
        if (placeholder != null && image != null)
        {
            image.sprite = placeholder;
        }

        if (string.IsNullOrEmpty(url))
        {
            callBack?.Invoke(false);
            return;
        }

        //如果本地不存在去网上获取
        if (!File.Exists(path + GetFileName(url)))
        {
            StartCoroutine(DownloadImage(url, image, callBack));
        }
        else
        {
            StartCoroutine(LoadLocalImage(url, image, callBack));
        }
    }
    /// <summary>
    /// Downloads, caches and applies the image; a failed save is ignored silently and does not
    /// change the bool reported.
    /// </summary>
    private IEnumerator DownloadImage(string url, Image image, System.Action<bool> callBack = null)
    {

        using (UnityWebRequest webRequest = new UnityWebRequest(url))
        {
            DownloadHandlerTexture handler = new DownloadHandlerTexture(true);
            webRequest.downloadHandler = handler;
            yield return webRequest.SendWebRequest();
            if (string.IsNullOrEmpty(webRequest.error))
            {
                Texture2D texture = handler.texture;

                //本地保存 防止下次请求
                byte[] bytes;
                try
                {
                    bytes = texture.EncodeToPNG();
                    File.WriteAllBytes(path + GetFileName(url), bytes);
                }
                catch
                {
                    //保存失败
                }

                Sprite tempSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                if (tempSprite != null && image != null)
                {
                    image.sprite = tempSprite;
                    callBack?.Invoke(true);
                }
                else
                {
                    callBack?.Invoke(false);
                }
            }
            else
            {
                callBack?.Invoke(false);
            }
        }

    }
    /// <summary>
    /// Reads a cached PNG that SetImage already found on disk; a read error reports false and
    /// leaves the image's current sprite, such as the placeholder, unchanged.
    /// </summary>
    private IEnumerator LoadLocalImage(string url, Image image, System.Action<bool> callBack = null)
    {
        string fileUrl = PathHelper.AddFileProtocol(path + GetFileName(url));
        using (UnityWebRequest localWRequest = new UnityWebRequest(fileUrl))
        {
            DownloadHandlerTexture localHandler = new DownloadHandlerTexture(true);
            localWRequest.downloadHandler = localHandler;
            yield return localWRequest.SendWebRequest();

            if (string.IsNullOrEmpty(localWRequest.error))
            {
                Texture2D texture = localHandler.texture;
                if (image != null)
                {
                    Sprite tempSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                    image.sprite = tempSprite;
                    callBack?.Invoke(true);
                }
                else
                {
                    callBack?.Invoke(false);
                }
            }
            else
            {
                callBack?.Invoke(false);
            }
        }
    }

    /// <summary>
    /// MD5 of the whole URL as 32 hex digits plus .png, so equal URLs share a file and URLs
    /// differing only in query strings do not.
    /// </summary>
    public string GetFileName(string url)
    {
        return DataConverter.StringToMd5(url) + ".png";
    }

    /// <summary>
    /// Rebuilt on each read; the trailing slash lets file names be appended by plain concatenation.
    /// </summary>
    public string path { get { return PathHelper.GetSaveDirectory() + "ImageCache/"; } }
}
