using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Opens the video scene; RecommendVideo reads the lists from LoadingCtrl.GetCurrent().
/// </summary>
public class LoadVideoSceneCtrl : BaseLoadCtrl
{
    public IList<string> VideoList;
    public IList<string> VideoNameList;
    public int LevelId;
    public string VideoSceneName;
    public bool inBundle;

    public override IEnumerator LoadScene(Action<bool> callback)
    {
        return LoadTarget(VideoSceneName, callback);
    }
}
