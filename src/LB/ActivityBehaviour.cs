/*
 * Shows a vertically paged list of promotional activities fetched from the server and sends a
 * tapped activity into the order flow. Start makes sure a GameManager object exists, hooks the
 * page view's change event and requests the list through OrderDal. On success BindList builds one
 * image button per activity inside content and rebinds pageView. Each button carries its activity
 * id in its name, and ClickActivity parses that id back to start ordering, or, for a user who is
 * not logged in, to remember the id and open the Android login. While more pages remain, a
 * next-page hint is shown and Update moves it downward every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LanbetroCommom;

namespace LB
{
    public class ActivityBehaviour : AndroidMonoBehaviour
    {
        /// <summary>
        /// Page容器
        /// </summary>
        public GameObject content;

        public PageView pageView;

        /// <summary>
        /// 下翻提示背景
        /// </summary>
        public GameObject nextTipsBg;
        /// <summary>
        /// 下翻提示
        /// </summary>
        public GameObject nextTips;
        /// <summary>
        /// Tips的Y坐标
        /// </summary>
        private float tipsY;

        /// <summary>
        /// Lower bound for the hint's bobbing motion, set in BindList to 10 units below the hint's
        /// starting y. Update restarts the motion at maxY + 20 whenever tipsY drops under it.
        /// </summary>
        private float maxY;

        private OrderDal dal;
        /// <summary>
        /// 活动列表数据
        /// </summary>
        private IList<ActivityInfo> activityList;

        void Start()
        {
            // RequestList uses GameManager.Instance right after this, so a GameManager is created
            // from its prefab when none is in the scene. It is renamed so that this Find matches
            // it on later loads.
            if (GameObject.Find("GameManager") == null)
            {
                var gameObj = Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
                gameObj.name = "GameManager";
            }

            pageView.OnPageChanged = OnPageChanged;

            dal = new OrderDal();
            RequestList();
        }

        /// <summary>
        /// 请求列表
        /// </summary>
        private void RequestList()
        {
            GameManager.Instance.ShowLoading("正在获取优惠活动信息");
            // The coroutine runs on this behaviour. The callback always clears the loading overlay
            // first, then binds on success or shows the server message, falling back to a fixed
            // text when the message is null or empty.
            StartCoroutine(dal.GetActivityList((isOk, msg, list) =>
            {
                GameManager.Instance.HideLoading();
                if (isOk)
                {
                    activityList = list;
                    BindList();
                }
                else
                {
                    if (!string.IsNullOrEmpty(msg))
                    {
                        GameManager.Instance.ShowMsg(msg);
                    }
                    else
                    {
                        GameManager.Instance.ShowMsg("获取优惠活动信息失败");
                    }
                }
            }));
        }

        private void BindList()
        {

            // A null or empty list leaves the page with no buttons and no next-page hint.
            if (activityList != null && activityList.Count > 0)
            {
                float itemWidth = 1559;
                float itemHeight = 720;
                float height = 0;

                GameObject buttonPrefab = Resources.Load<GameObject>("Prefabs/ButtonPrefab");

                for (int i = 0; i < activityList.Count; i++)
                {
                    GameObject btn = Instantiate(buttonPrefab);

                    btn.transform.parent = content.transform;
                    btn.transform.position = Vector3.zero;

                    var activityInfo = activityList[i];

                    AsyncImageBehaviour.GetInstance().SetImage(activityInfo.Image, btn.GetComponent<Image>());
                    var rt = btn.GetComponent<RectTransform>();
                    // Each button is 1559 wide at the left edge and 720 high, stacked downward by
                    // its top inset. With three activities the tops sit at 0, 720 and 1440.
                    rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, itemWidth);
                    rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, height, itemHeight);
                    // Scale is reset to 1 because assigning transform.parent keeps world scale,
                    // which can differ once the button sits under content.
                    rt.localScale = new Vector3(1, 1, 1);

                    // The activity id travels in the object name. ClickActivity reads it back with
                    // DataConverter.ToInt, passing 0 as the fallback.
                    btn.name = activityInfo.ActivityId.ToString();
                    height += itemHeight;
                    var click = btn.GetComponent<ButtonClickHandler>();
                    click.DidClickEvent.AddListener(ClickActivity);
                }
                // Content is sized to the total stack height of count × 720, so three activities
                // give 2160.
                content.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, height);

                // ReBinding runs only after every button has been added and content has been
                // resized.
                pageView.ReBinding();

                if (activityList.Count > 1)
                {
                    ShowNextTips();
                    // maxY is captured only here, from the hint's y at bind time, so the Update
                    // motion has a set range only for lists of two or more.
                    maxY = nextTips.transform.position.y - 10f;
                }
            }
        }

        private void OnPageChanged(int pageIndex)
        {
            if (activityList != null && activityList.Count > 1)
            {
                // The hint is hidden on the last page only. With three activities, pages 0 and 1
                // show it and page 2 hides it.
                if (pageIndex == activityList.Count - 1)
                {
                    HideNextTips();
                }
                else
                {
                    ShowNextTips();
                }
            }
        }



        private void ClickActivity(GameObject sender)
        {
            // Without a login, the chosen id is kept through SetActiveId and the login is opened.
            // LoginSuccessCallback later continues with EnterPayScene.
            if (!Membership.Instance.IsLogin)
            {
                //尚未登录，则显示登录界面
                SetActiveId(DataConverter.ToInt(sender.name, 0));
                ShowLogin();
                return;
            }



            // These static OrderHelper values are set before OrderScene loads: ActiveId comes from
            // the button name and ProductId is reset to 0.
            OrderHelper.ActiveId = DataConverter.ToInt(sender.name, 0);
            OrderHelper.ProductId = 0;
            OrderHelper.ReturnScene = "ActivityScene";
            PackageSceneHelper.LoadScene("OrderScene");
        }

        private void ShowNextTips()
        {
            nextTipsBg.SetActive(true);
        }

        private void HideNextTips()
        {
            nextTipsBg.SetActive(false);
        }

        void Update()
        {
            if (nextTipsBg.activeSelf)
            {

                // tipsY falls 0.3 per frame and jumps back to maxY + 20 once it is below maxY. For
                // a hint starting at y = 100, maxY is 90, and the hint travels from 109.7 down to
                // just under 90, then restarts. tipsY starts at 0, so when maxY is above 0 the
                // first frame jumps straight to the top.
                if (tipsY < maxY)
                {
                    tipsY = maxY + 20;
                }
                tipsY -= 0.3f;

                Vector3 pos = nextTips.transform.position;
                pos.y = tipsY;
                nextTips.transform.position = pos;
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void ClickReturn()
        {
            ApplicationUtil.LastTimeVisitSchoolIndex = -1;
            PackageSceneHelper.LoadScene("SchoolScene");
        }


        /// <summary>
        /// 登录
        /// </summary>
        private void ShowLogin()
        {
            //方法调用
            InvokeAndroidMethod("showLogin", "ActivityCamera");
        }

        /// <summary>
        /// 释放登录相关资源
        /// </summary>
        private void ReleaseLogin()
        {
        }
        /// <summary>
        /// 登录成功回调
        /// </summary>
        /// <param name="msg"></param>
        private void LoginSuccessCallback(string msg)
        {
            Debug.Log("LoginSuccessCallback 登录成功");
            ReleaseLogin();
            //刷新会员信息
            Membership.Instance.RefreshUserInfo();

            OrderDal odal = new OrderDal();
            // The progress update starts with an empty completion callback, and EnterPayScene runs
            // right away rather than after it.
            ProgressService.getInstance().UpdateProgress(true, () =>
               {
               });
            EnterPayScene();
        }

        /// <summary>
        /// 关闭登录回调
        /// </summary>
        /// <param name="msg"></param>
        private void CloseLoginCallback(string msg)
        {
            Debug.Log("CloseLoginCallback ");
            ReleaseLogin();
        }
    }
}
