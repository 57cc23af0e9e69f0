/*
 * Plays audio on a given AudioSource: a clip from the Resources Audios folder, a supplied clip, or
 * an MP3 fetched by URL and cached on disk under its MD5 name. Optional callbacks fire after a
 * wait equal to the clip's length and run as coroutines on GameManager's instance. Network
 * playback checks the cache once, then either downloads and saves the raw bytes or reads the saved
 * file back through a file URL.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class AudioHelper
{
    /// <summary>
    /// Stops whatever was playing first; with a callback, the clip's length in seconds sets the
    /// delay, e.g. a 2.5 s clip fires it 2.5 s later.
    /// </summary>
    public static void PlayAudio(AudioSource audioSource, string audioPath, System.Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = Resources.Load<AudioClip>("Audios/" + audioPath);
        audioSource.Play();
        if (callback != null)
        {
            GameManager.Instance.StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }
    public static void PlayAudioClip(AudioSource audioSource, AudioClip audioClip, System.Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = audioClip;
        audioSource.Play();
        if (callback != null)
        {
            GameManager.Instance.StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }
    static IEnumerator AudioEffectCallback(float time, System.Action callback)
    {
        // Waits on scaled game time and does not watch the source, so stopping or pausing playback
        // does not move the callback.
        yield return new WaitForSeconds(time);
        callback();
    }
    /// <summary>
    /// A savePath is concatenated directly with the file name, so it has to end in a directory
    /// separator, as the default AudioCache/ does.
    /// </summary>
    public static void PlayNetworkAudio(AudioSource audioSource, string audioUrl, string savePath = null, System.Action callback = null)
    {
        string path = string.Empty;
        if (!string.IsNullOrEmpty(savePath))
        {
            path = savePath;
        }
        else
        {
            path = PathHelper.GetSaveDirectory() + "AudioCache/";
        }
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        if (!File.Exists(path + GetFileName(audioUrl)))
        {
            GameManager.Instance.StartCoroutine(DownloadAudio(audioSource, audioUrl, path, callback));
        }
        else
        {
            GameManager.Instance.StartCoroutine(LoadLocalAudio(audioSource, audioUrl, path, callback));
        }
    }
    static IEnumerator DownloadAudio(AudioSource audioSource, string audioUrl, string path, System.Action callback = null)
    {
        string filePath = path + GetFileName(audioUrl);
        // The response is decoded as MPEG, matching the .mp3 cache names.
        using (UnityWebRequest audioRequest = UnityWebRequestMultimedia.GetAudioClip(audioUrl, AudioType.MPEG))
        {
            yield return audioRequest.SendWebRequest();
            if (!audioRequest.isNetworkError && !audioRequest.isHttpError)
            {
                AudioClip clip = DownloadHandlerAudioClip.GetContent(audioRequest);
                if (clip != null)
                {
                    // The downloaded bytes are stored as received, not re-encoded, so
                    // LoadLocalAudio can decode the file the same way later.
                    File.WriteAllBytes(filePath, audioRequest.downloadHandler.data);
                    // With no source the file is still cached, but nothing plays and the callback
                    // never runs; request failures are silent too.
                    if (audioSource != null)
                    {
                        audioSource.clip = clip;
                        audioSource.Play();
                        if (callback != null)
                        {
                            // Waiting on the nested coroutine keeps this request open until the
                            // callback has fired.
                            yield return AudioEffectCallback(audioSource.clip.length, callback);
                        }
                    }
                }
            }
        }
    }
    static IEnumerator LoadLocalAudio(AudioSource audioSource, string audioUrl, string path, System.Action callback = null)
    {
        string fileUrl = PathHelper.AddFileProtocol(path + GetFileName(audioUrl));
        using (UnityWebRequest audioRequest = UnityWebRequestMultimedia.GetAudioClip(fileUrl, AudioType.MPEG))
        {
            yield return audioRequest.SendWebRequest();
            if (!audioRequest.isNetworkError && !audioRequest.isHttpError)
            {
                AudioClip clip = DownloadHandlerAudioClip.GetContent(audioRequest);
                if (clip != null && audioSource != null)
                {
                    audioSource.clip = clip;
                    audioSource.Play();
                    if (callback != null)
                    {
                        yield return AudioEffectCallback(audioSource.clip.length, callback);
                    }
                }
            }
        }
    }
    public static string GetFileName(string url)
    {
        return DataConverter.StringToMd5(url) + ".mp3";
    }
}
