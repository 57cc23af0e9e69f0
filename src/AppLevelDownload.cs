/*
 * Downloads, unzips and verifies one recommended level's resources, then opens its first scene.
 * Awake captures the level id, and Start runs ClickBegin, which builds a BatchDownloadQueue once
 * and subscribes to its events. ClickBegin then queues a download (skipped if already complete),
 * an unzip, and a check that the level's "scene_1" asset bundle exists. Progress callbacks fill
 * the image and write MB text. Completion decrements a shared download count and loads the scene
 * only when the returned count is not above zero. isClicking blocks overlapping runs, and
 * isDestory keeps late callbacks away from the destroyed UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DORSAVIK;

/// <summary>
/// 推荐页关卡资源下载
/// </summary>
public class AppLevelDownload : MonoBehaviour {

    /// <summary>
    /// Its fillAmount takes the queue's progress value directly, with no scaling.
    /// </summary>
    public Image imgProgress;
    public Text textProgress;

    /// <summary>
    /// Read once in Awake from AppRecommendHelper.LevelId; the quit, status and progress callbacks
    /// compare their level id against it and ignore events for other levels.
    /// </summary>
    private int levelId;
    private BatchDownloadQueue levelQueue;
    /// <summary>
    /// Set only in OnDestroy; the complete, status and progress callbacks return early when it is
    /// true, so events arriving after destruction never touch the UI fields.
    /// </summary>
    private bool isDestory;
    /// <summary>
    /// True from the start of ClickBegin until the queue quits, a completion leaves other downloads
    /// counted, or resource info is missing; a ClickBegin call while it is true returns at once.
    /// </summary>
    private bool isClicking;

    private void Awake() {
        levelId = AppRecommendHelper.LevelId;
    }

    void Start () {
        ClickBegin();
    }
    private void setScreenTimeout(bool isNever){
		if(isNever){
			Screen.sleepTimeout =  SleepTimeout.NeverSleep;
		}else{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
    private void OnDestroy() {
        isDestory = true;
    }

    /// <summary>
    /// 点击开始
    /// </summary>
    public void ClickBegin() {
        if (isClicking) {
            return;
        }
        isClicking = true;
        // The queue and its event subscriptions are created only on the first run, so later clicks
        // reuse it instead of adding duplicate handlers.
        if (levelQueue == null) {
            levelQueue = new BatchDownloadQueue();
            levelQueue.OnQueueComplete += OnQueueComplete;
            levelQueue.OnQueueQuit += OnQueueQuit;
            levelQueue.OnUpdateStatus += OnUpdateStatus;
            levelQueue.LevelId = levelId;
        }
        RecommendResInfo resInfo = RecommendResService.getInstance().GetResInfo(levelId);
        // Without resource info nothing can be queued; the flag is reset so a later click can try
        // again.
        if (resInfo == null) {
            ReRequestResInfo();
            isClicking = false;
            return;
        }
        // The download step is added only when the resource is not marked as downloaded, but the
        // unzip and file-check steps are added every time, so an already downloaded level is still
        // unpacked and verified.
        if (resInfo.DownloadStatus != DownloadStatus.DownloadComplete) {
            // The path is stored on resInfo for the download item; downloadFile below comes from
            // the same GetDownloadSavePath call, so the unzip step reads the file the download
            // wrote.
            string downloadSavePath = RecommendResService.getInstance().GetDownloadSavePath(resInfo.LevelFile);
            resInfo.SavePath = downloadSavePath;
            BatchDownloadItem batchDownloadItem = new BatchDownloadItem(resInfo, false);
            batchDownloadItem.ActionSaveConfig = SaveConfig;
            batchDownloadItem.ActionProgress = Progress;
            // Progress filters on moduleName equal to this same ModuleName, so only items tagged
            // here update the bar.
            batchDownloadItem.Identify = RecommendResService.getInstance().ModuleName;
            levelQueue.AddItem(batchDownloadItem);
        }
        string unZipPath = RecommendResService.getInstance().GetItemPath(levelId);
        string downloadFile = RecommendResService.getInstance().GetDownloadSavePath(resInfo.LevelFile);
        BatchUnZipItem batchUnZipItem = new BatchUnZipItem(resInfo, false, downloadFile, unZipPath);
        batchUnZipItem.ActionSaveConfig = SaveConfig;
        levelQueue.AddItem(batchUnZipItem);
        // This final step confirms that the unzip produced the level's "scene_1" asset bundle at
        // the expected path.
        string checkPath = RecommendResService.getInstance().GetAssetBundleFilePath(levelId, "scene_1");
        BatchFileExistItem batchFileExistItem = new BatchFileExistItem(resInfo, false, checkPath, "关卡资源");
        batchFileExistItem.ActionSaveConfig = SaveConfig;
        levelQueue.AddItem(batchFileExistItem);
        //开始下载
        levelQueue.Start();
    }

    /// <summary>
    /// Runs when the queue stops early. The no-network message gets its dedicated alert, any other
    /// non-empty message a plain one, and an empty message shows nothing.
    /// </summary>
    private void OnQueueQuit(int levelId, string errMsg) {
        Debug.Log("OnQueueQuit msg=" + errMsg);
        if (this.levelId != levelId) {
            return;
        }
        if(errMsg == AppConst.NoNetworkAlertMsg) {
            GameManager.Instance.ShowNetworkAlert(AppConst.NoNetworkAlertMsg);
        } else if (!string.IsNullOrEmpty(errMsg)) {
            GameManager.Instance.ShowMsg(errMsg);
        }
        // Cleanup runs in a coroutine so it happens on the next frame rather than inside the
        // queue's callback.
        StartCoroutine(queueQuit(levelId));
    }

    /// <summary>
    /// 队列退出
    /// </summary>
    private IEnumerator queueQuit(int levelId) {
        // Waiting one frame defers the count change and the flag reset until after the quit event
        // has returned.
        yield return null;
        // Releases this download's share of the count kept by RecommendResService.
        RecommendResService.getInstance().SetDownloadCount(-1);
        SetDownloadError();
        isClicking = false;
    }

    /// <summary>
    /// 队列完成
    /// </summary>
    private void OnQueueComplete(int levelId) {
        if(isDestory) {
            return;
        }
        // If SetDownloadCount returns 1, another download is still counted, so clicking is
        // re-enabled and the page stays; if it returns 0, the level's scene is loaded.
        SetDownloadComplete();
        if (RecommendResService.getInstance().SetDownloadCount(-1) > 0) {
            isClicking = false;
            return;
        }
        LoadScene(levelId);
    }

    private IEnumerator queueComplete(int levelId) {
        yield return null;
        SetDownloadComplete();
        if (RecommendResService.getInstance().SetDownloadCount(-1) > 0) {
            isClicking = false;
            yield break;
        }
        LoadScene(levelId);
    }

    /// <summary>
    /// Only Begin transitions change the UI: a starting download clears the progress text, a
    /// starting unzip passes a message to SetLoading, and the load and file-check steps do nothing.
    /// </summary>
    private void OnUpdateStatus(int levelId, BatchItemType itemType, BatchItemStatus itemStatus) {
        if (isDestory) {
            return;
        }
        if (this.levelId != levelId) {
            return;
        }
        if (itemStatus == BatchItemStatus.Begin) {
            switch (itemType) {
                case BatchItemType.Download:
                    SetDownloading("");
                    break;
                case BatchItemType.UnZip:
                    SetLoading("资源解压中...");
                    break;
                case BatchItemType.LoadRes:
                case BatchItemType.FileExist:
                    break;
            }
        }
    }

    /// <summary>
    /// 进度
    /// </summary>
    private void Progress(string moduleName, int itemId, string identify, float progress, int downloadLength, int totalLength) {
        if (isDestory) {
            return;
        }
        // Events are filtered first by module and then by item id, so only this level's download
        // moves the bar.
        if (moduleName != RecommendResService.getInstance().ModuleName) {
            return;
        }
        if (levelId != itemId) {
            return;
        }
        imgProgress.fillAmount = progress;
        // Bytes become megabytes by dividing by 1,000,000; for example, 2,500,000 of 10,000,000
        // bytes shows 2.5/10.0MB.
        float curMB = (float)downloadLength / 1000000;
        float totalMB = (float)totalLength / 1000000;

        textProgress.text = "下载：" + curMB.ToString("0.0") + "/" + totalMB.ToString("0.0") + "MB";
    }



    /// <summary>
    /// 保存配置
    /// </summary>
    private void SaveConfig() {
        // Handed to each queued item as its ActionSaveConfig callback, so the items persist
        // RecommendResService's configuration through it.
        RecommendResService.getInstance().SaveConfig();
    }

    public void SetDownloading(string text) {
        Debug.Log("SetDownloading");
        textProgress.text = text;
    }

    public void SetLoading(string text) {

    }

    public void SetDownloadComplete() {
        Debug.Log("SetDownloadComplete");
    }

    public void SetDownloadError() {
        Debug.Log("SetDownloadError");
    }

    private void ReRequestResInfo() {
    }

    /// <summary>
    /// AppRecommendHelper.LoadFirstScene picks the scene; the level id passed in plays no part
    /// here.
    /// </summary>
    private void LoadScene(int levelId) {
        AppRecommendHelper.LoadFirstScene();
    }

    /// <summary>
    /// Stops the queue before destroying the panel; OnDestroy then sets isDestory so remaining
    /// callbacks are ignored.
    /// </summary>
    public void ClickBack() {
        if(levelQueue != null) {
            levelQueue.Stop();
        }
        Destroy(gameObject);
    }
}
