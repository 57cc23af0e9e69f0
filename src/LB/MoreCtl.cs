/*
 * Fetches a list of other apps through MoreDal and lays them out as a horizontal row of items.
 * Each item has an image and a button whose label and sprite show whether the app is available and
 * installed. Each item object is named by its package name, and the same names are kept in
 * packageNameList, so a click can be traced from the pressed button to its parent's name and then
 * to its index in appListInfos. Installation is checked through the current Android activity. The
 * download button passes the package and store URL to Android or opens the iOS URL, and
 * InstallAppReceiverBroadcast switches an item to the installed state by package name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace LB
{
    public class MoreCtl : MonoBehaviour
    {
        public RectTransform rectViewport;
        public GameObject AppContent;
        IList<string> packageNameList;
        IList<MoreInfo> appListInfos;

        /// <summary>
        /// Both lists are created in Awake so that addItem and OnClick find them non-null even
        /// before the fetch returns.
        /// </summary>
        void Awake()
        {
            packageNameList = new List<string>();
            appListInfos = new List<MoreInfo>();
        }

        void Start()
        {
            GameManager.GetInstance().ShowLoading("正在加载");
            MoreDal dal = new MoreDal();
            StartCoroutine(dal.GetResList((isOk, msg, resList) =>
            {
                GameManager.GetInstance().HideLoading();
                if (isOk)
                {
                    appListInfos = resList;
                    // The row is 373 units wide per app and 720 high, matching the spacing that
                    // addItem uses; four apps give a width of 1492.
                    AppContent.GetComponent<RectTransform>().sizeDelta = new Vector2(appListInfos.Count * 373, 720);
                    for (int i = 0; i < appListInfos.Count; i++)
                    {
                        addItem(i);
                    }
                }
                else
                {
                    GameManager.Instance.ShowMsg("获取app信息失败：" + msg);
                }

            }));
        }

        /// <summary>
        /// Loads the button sprite from Resources by appending tag to the path. addItem passes 1
        /// for installed, 2 for downloadable and 3 for in development.
        /// </summary>
        void changeSprite(Image image, int tag)
        {
            //加载图片
            Sprite sprite = Resources.Load("Sprites/More/3000" + tag, typeof(Sprite)) as Sprite;
            image.sprite = sprite;
        }
        /// <summary>
        /// 根据路径加载图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="img"></param>
        IEnumerator LoadImg(string url, Image img)
        {
            WWW www = new WWW(url);//创建WWW对象
            yield return www;//把www放到迭代中作用，等待下载图片
            // 如果www对象不为空，并且错误信息为空
            if (www != null && string.IsNullOrEmpty(www.error))
            {
                // Only a download with no error replaces the sprite. The texture becomes a
                // full-size sprite pivoted at its centre.
                Texture2D t = www.texture;//可直接new Texture2D，再调用LoadImage加载
                Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));//把t转换为精灵
                img.sprite = s;
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        void addItem(int i)
        {

            var itemPrefab = Resources.Load("Prefabs/AppList/Item_0") as GameObject;//加载预设体
            GameObject item = null;
            item = Instantiate(itemPrefab);//复制预设体

            item.transform.parent = AppContent.transform;  //Content为UI对象,盛放列表项的容器
            item.GetComponent<RectTransform>().localScale = Vector3.one;
            // Items sit 373 units apart starting at x = 0, at a fixed y of -280, so the third item
            // (i = 2) is at x = 746.
            item.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(373f * i, -280, 0);
            // The package name doubles as the object name. InstallAppReceiverBroadcast finds items
            // by it, and OnClick reads it back from the button's parent.
            item.name = appListInfos[i].package_name;

            packageNameList.Add(appListInfos[i].package_name);

            //进入更多页面后会加载列表图
            AsyncImageBehaviour.GetInstance().SetImage(appListInfos[i].ImgUrl, item.transform.Find("Image").gameObject.GetComponent<Image>());
            Button downlaodbtn = item.transform.Find("DownloadBtn").gameObject.GetComponent<Button>();
            Text text = downlaodbtn.transform.Find("Text").gameObject.GetComponent<Text>();
            Image downlaodbtnImage = downlaodbtn.gameObject.GetComponent<Image>();
            // Every download button calls the shared OnClick, which works out the pressed item
            // from the event system's selection rather than from a captured index.
            downlaodbtn.onClick.AddListener(()=>{OnClick();});

            // A false status marks an app in development: the label changes and the Button
            // component is disabled. Otherwise the label depends on the installed check.
            if (appListInfos[i].status)
            {
                if (IsInstallPackageName(appListInfos[i].package_name))
                {
                    text.text = "进入应用";
                    changeSprite(downlaodbtnImage, 1);
                }
                else
                {
                    text.text = "下载";
                    changeSprite(downlaodbtnImage, 2);
                }

            }
            else
            {
                text.text = "开发中";
                changeSprite(downlaodbtnImage, 3);
                downlaodbtn.enabled = false;
            }
        }
        public void InstallAppReceiverBroadcast(string pkgName)
        {
            // Find searches only the direct children of AppContent, which is where addItem places
            // items. An unknown package is ignored.
            Transform item = AppContent.transform.Find(pkgName);
            if (item != null)
            {
                GameObject buttonText = item.Find("DownloadBtn").Find("Text").gameObject;
                changeSprite(item.Find("DownloadBtn").gameObject.GetComponent<Image>(), 1);
                buttonText.GetComponent<Text>().text = "进入应用";
            }
        }
        private bool IsInstallPackageName(string name)
        {
            // Any exception from the Java bridge is logged and treated as not installed, so the
            // item then offers a download.
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                return jo.Call<bool>("isInstallPackageName", name);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
                return false;
            }
        }
        //发送包名和应用路径给java，启动应用
        private void GoAppDownload(int down_index, string package_name, string and_url, string ios_url)
        {
            Debug.Log(package_name);

            int appId = appListInfos[down_index].appId;

            // On Android the package name and Android URL go to the activity's activityUtilsInvoke
            // as "goToScore". Every other platform opens the iOS URL.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

                string[] args = { package_name, and_url, "" };
                jo.Call("activityUtilsInvoke", "goToScore", args);
            }
            else
            {
                //IOS
                Application.OpenURL(ios_url);
            }
        }

        //点击事件
        public void OnClick()
        {
            GameObject curSelectedObj = EventSystem.current.currentSelectedGameObject;
            Debug.Log(curSelectedObj.name);
            switch (curSelectedObj.name)
            {
                case "DownloadBtn":
                    //应用下载
                    int down_index = packageNameList.IndexOf(curSelectedObj.transform.parent.name);
                    string package_name = curSelectedObj.transform.parent.name;
                    string ios_download_url = appListInfos[down_index].ios_download_url;
                    string and_download_url = appListInfos[down_index].android_download_url;
                    GoAppDownload(down_index, package_name, and_download_url, ios_download_url);
                    break;
                // A selection named "close" leaves for LevelScene.
                case "close":
                    PackageSceneHelper.LoadScene("LevelScene");
                    break;
            }
        }
    }
}
