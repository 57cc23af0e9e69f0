using UnityEngine;

namespace LB
{
    public class BuyRule : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {

        }

        /// <summary>
        /// 点击关闭
        /// </summary>
        public void ClickClose()
        {
            // Closing destroys the whole panel object, not just this component.
            Destroy(this.gameObject);
        }

        /// <summary>
        /// 苹果协议连接
        /// https://support.apple.com/zh-cn/HT202039
        /// </summary>
        public void ClickAppleRule()
        {
            string url = "https://support.apple.com/zh-cn/HT202039";
            Application.OpenURL(url);
        }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public void ClickPrivacy()
        {
            string url = "https://app.example/h5/privacy.html";
            Application.OpenURL(url);
        }

        /// <summary>
        /// 服务条款
        /// </summary>
        public void ClickServiceRule()
        {
            string url = "https://app.example/h5/terms.html";
            Application.OpenURL(url);
        }
    }
}
