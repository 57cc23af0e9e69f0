/*
 * Shows the layout that fits the word count and sets up the first-run tutorial. Three, four or
 * five clips activate Type[0], Type[1] or Type[2]; any other count activates none. After 0.2
 * seconds, a missing "click_course" pref is stored as 0. If the tutorial is unfinished and the
 * level id is 1, it spawns the finger prefab and spotlights "Layout_1x4/1". It then plays the
 * first guide clip and disables every RayerButton not named "1" until LayoutManager.Touch enables
 * them again. Otherwise the finger is disposed.
 */
using UnityEngine;

namespace ClickCard
{
    public class LayoutTypeManager : MonoBehaviour
    {
        public GameObject[] Type = new GameObject[3];
        private void Start()
        {
            //根据单词数量显示对应布局
            string[] clips = GlobalManager._instance.GetAudioClip();
            if (clips.Length == 3)
            {
                Type[0].SetActive(true);
            }
            else if (clips.Length == 4)
            {
                Type[1].SetActive(true);
            }
            else if (clips.Length == 5)
            {
                Type[2].SetActive(true);
            }

            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                if (!PlayerPrefs.HasKey("click_course"))
                {
                    PlayerPrefs.SetInt("click_course", 0);
                }
                if (PlayerPrefs.GetInt("click_course") == 0 && EnglishSceneHelper.LevelId == 1)
                {
                    //创建引导手指
                    GameObject finger = Instantiate(Resources.Load<GameObject>("LeadCommon/lead_obj"));
                    finger.name = "lead_obj";
                    //阴影开启
                    ShadowBake._instance.SpotWhat(GameObject.Find("Layout_1x4/1"), ShadowBake.ShadowBakeLigthType.rectangle2, 110f, 15f);
                    //播放引导音
                    ClipManager._instance.player.clip = EnterClipManager.ProxyFace.clips[0];
                    ClipManager._instance.player.Play();
                    //显示引导手指
                    CourseFinger.ProxyFace.ShowFinger(GameObject.Find("Layout_1x4/1").transform.position);
                    RayerCastButton.RayerButton[] rayerCastButtons = FindObjectsOfType<RayerCastButton.RayerButton>();
                    for (int i = 0; i < rayerCastButtons.Length; i++)
                    {
                        if (rayerCastButtons[i].gameObject.name != "1")
                        {
                            rayerCastButtons[i].Interactable = false;
                        }
                    }
                }
                else
                {
                    CourseFinger.ProxyFace.Dispose();
                }
            }, .2f);
           
            // The component removes itself once Start has run. The delayed action uses only static
            // calls and global lookups, not this component's fields.
            Destroy(gameObject.GetComponent<LayoutTypeManager>());
        }
    }
}
