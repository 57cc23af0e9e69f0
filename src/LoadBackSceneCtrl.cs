using System;
using System.Collections;

/// <summary>
/// Returns from a level to a scene of the main package.
/// </summary>
public class LoadBackSceneCtrl : BaseLoadCtrl
{
    public string BackSceneName;
    public bool ClearResources;

    public override IEnumerator LoadScene(Action<bool> callback)
    {
        if (ClearResources)
        {
            LoadingCtrl.ClearLevelResources();
        }
        return LoadTarget(BackSceneName, callback);
    }
}
