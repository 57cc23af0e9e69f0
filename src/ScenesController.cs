/*
 * Lazily created singleton that moves on from the current write scene. ChangeScene reads the level
 * from the digits of the active scene's name. For level 2 or less it loads writescene_ with the
 * next number; otherwise it queues two videos and loads scene_1 through SpellSceneHelper.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using UnityEngine;

public class ScenesController
{
    private static ScenesController _instance;

    public static ScenesController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ScenesController();
        }
        return _instance;
    }

    public void ChangeScene()
    {
        int levelId = GetSceneLevel();

        string scenePathStart = "writescene_";

        string scenePath = scenePathStart + (levelId + 1);

        bool haveNextScene = false;
        string sceneFullPath = RecommendResService.getInstance().GetWriteAssetBundlePath(SpellSceneHelper.LevelId) + scenePath;
        if (levelId > 2)
        {
            haveNextScene = false;
        }
        else
        {
            haveNextScene = true;

        }
        Debug.Log("haveNextScene=" + haveNextScene + "scenePath= " + sceneFullPath);

        if (haveNextScene)
        {
            SceneManager.LoadScene(scenePath);
        }
        else
        {
            List<string> videos = new List<string>();
            videos.Add("lesson_2.mp4");
            videos.Add("scene_1.mp4");
            SpellSceneHelper.LoadVideo(videos, false);
            SpellSceneHelper.LoadScene("scene_1", true);
        }


    }
    private int GetSceneLevel()
    {
        string name = SceneManager.GetActiveScene().name;
        string matchStr = @"\D";
        // Every non-digit is removed, so writescene_2 gives 2; a name with no digits leaves an
        // empty string, which int.Parse rejects.
        string digits = Regex.Replace(name, matchStr, "");
        return int.Parse(digits);
    }
}
