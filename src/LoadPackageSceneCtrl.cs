using System;
using System.Collections;

/// <summary>
/// Loads a scene of the main package, clearing the level's assembly and bundles first when asked.
/// </summary>
public class LoadPackageSceneCtrl : BaseLoadCtrl
{
    public string sceneName;
    public bool clearResources;

    public override IEnumerator LoadScene(Action<bool> callback)
    {
        if (clearResources)
        {
            LoadingCtrl.ClearLevelResources();
        }
        return LoadTarget(sceneName, callback);
    }
}
