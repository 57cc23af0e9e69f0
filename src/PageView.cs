/*
 * Snaps a ScrollRect to whole pages, one per child of its content. Bind spaces the pages'
 * normalized positions evenly between 0 and 1. BindingData, ReBinding and pageTo jump straight to
 * a page. A user scroll goes through OnScrollValueChanged, which picks the nearest page and starts
 * a glide that Update advances each frame. SetPosition marks its own writes with
 * isSettingPosition, which the listener checks. SetPageIndex fires OnPageChanged only when the
 * index actually changes. posList stays empty until a binding call, and until then scrolls are
 * ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LanbetroCommom
{
    /// <summary>
    /// 分页滚动视图：挂在 ScrollRect 上，content 的每个子物体是一页。
    /// Pages run along the axis their children are laid out on (left to right, or top to bottom).
    /// A scroll (a change of the ScrollRect's normalizedPosition) settles on the nearest page,
    /// gliding there over a quarter second, and OnPageChanged reports each new page.
    /// </summary>
    public class PageView : MonoBehaviour
    {
        /// <summary>
        /// 页码改变回调，参数为新的页码（从 0 开始）
        /// </summary>
        public Action<int> OnPageChanged;

        private ScrollRect scrollRect;

        /// <summary>
        /// 每一页在滚动方向上的 normalizedPosition
        /// </summary>
        private List<float> posList = new List<float>();

        private bool horizontal = true;

        /// <summary>
        /// -1 means no page is bound, as after a binding with no children.
        /// </summary>
        private int currentPageIndex = -1;

        /// <summary>
        /// 是否正在滑向当前页
        /// </summary>
        private bool isMoving = false;

        /// <summary>
        /// Seconds since the current glide began; each new user scroll resets it, restarting the
        /// glide.
        /// </summary>
        private float moveTime = 0f;

        /// <summary>
        /// 滑动速度：1 / smoothing 秒到位
        /// </summary>
        private float smoothing = 4;

        /// <summary>
        /// 自己设置位置时不当作用户滑动
        /// </summary>
        private bool isSettingPosition = false;

        void Start()
        {
            GetScrollRect();
        }

        void Update()
        {
            if (!isMoving)
            {
                return;
            }
            moveTime += Time.deltaTime;
            // With smoothing 4, t reaches 1 after 0.25 s.
            float t = moveTime * smoothing;
            if (t > 1f)
            {
                t = 1f;
            }
            float from = GetPosition();
            // Each frame covers fraction t of the distance still left, which eases the motion out;
            // at t = 1 it lands exactly on the page, for example from 0.6 toward 0.5 at t = 0.5
            // gives 0.55.
            SetPosition(from + (posList[currentPageIndex] - from) * t);
            if (t >= 1f)
            {
                isMoving = false;
            }
        }

        /// <summary>
        /// 绑定页面并回到第一页。不回调 OnPageChanged：调用方的页码指示也从第一页开始。
        /// </summary>
        public void BindingData()
        {
            Bind();
            isMoving = false;
            if (posList.Count == 0)
            {
                currentPageIndex = -1;
                return;
            }
            // currentPageIndex is set directly instead of through SetPageIndex, so no callback
            // fires.
            SetPosition(posList[0]);
            currentPageIndex = 0;
        }

        /// <summary>
        /// 页面内容改变后重新绑定，停在原来的页（超出时停在最后一页），页码变了则回调。
        /// </summary>
        public void ReBinding()
        {
            int index = currentPageIndex;
            Bind();
            isMoving = false;
            if (posList.Count == 0)
            {
                currentPageIndex = -1;
                return;
            }
            // Clamps the old page into range, for example old page 4 with three pages gives 2, and
            // -1 gives 0.
            index = Math.Max(0, Math.Min(index, posList.Count - 1));
            SetPosition(posList[index]);
            SetPageIndex(index);
        }

        /// <summary>
        /// 直接跳到指定页；页码不存在时不动。
        /// </summary>
        public void pageTo(int index)
        {
            // An out-of-range index is ignored, including any index while nothing is bound.
            if (index >= 0 && index < posList.Count)
            {
                isMoving = false;
                SetPosition(posList[index]);
                SetPageIndex(index);
            }
        }

        /// <summary>
        /// 数出 content 的页数，按前两页的位置定方向，算出每页的位置。
        /// </summary>
        private void Bind()
        {
            GetScrollRect();
            posList.Clear();
            int pageCount = scrollRect.content.childCount;
            horizontal = true;
            if (pageCount > 1)
            {
                Vector3 first = scrollRect.content.GetChild(0).localPosition;
                Vector3 second = scrollRect.content.GetChild(1).localPosition;
                // Direction follows the larger offset between the first two children, with a tie
                // counted as horizontal; zero or one page stays horizontal.
                horizontal = Mathf.Abs(second.x - first.x) >= Mathf.Abs(second.y - first.y);
            }
            for (int i = 0; i < pageCount; i++)
            {
                // Three pages give 0, 0.5 and 1, or 1, 0.5 and 0 when vertical.
                float pos = pageCount > 1 ? (float)i / (pageCount - 1) : 0f;
                // 竖直方向 1 是顶部，第一页在最上面
                posList.Add(horizontal ? pos : 1f - pos);
            }
        }

        private ScrollRect GetScrollRect()
        {
            if (scrollRect == null)
            {
                scrollRect = GetComponent<ScrollRect>();
                // The listener is added only when scrollRect is first fetched, so repeated calls
                // don't register it twice.
                scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
            }
            return scrollRect;
        }

        /// <summary>
        /// 用户滑动：选最近的一页并滑过去。
        /// </summary>
        private void OnScrollValueChanged(Vector2 position)
        {
            if (isSettingPosition || posList.Count == 0)
            {
                return;
            }
            float pos = horizontal ? position.x : position.y;
            int index = 0;
            // Nearest page by absolute distance; because the comparison is strict, a tie keeps the
            // lower index. For example, three horizontal pages with pos 0.3 give distances 0.3,
            // 0.2 and 0.7, so page 1 wins.
            float offset = Mathf.Abs(posList[0] - pos);
            for (int i = 1; i < posList.Count; i++)
            {
                float temp = Mathf.Abs(posList[i] - pos);
                if (temp < offset)
                {
                    index = i;
                    offset = temp;
                }
            }
            SetPageIndex(index);
            moveTime = 0f;
            isMoving = true;
        }

        private void SetPageIndex(int index)
        {
            if (currentPageIndex != index)
            {
                currentPageIndex = index;
                if (OnPageChanged != null)
                {
                    OnPageChanged(index);
                }
            }
        }

        private float GetPosition()
        {
            Vector2 position = GetScrollRect().normalizedPosition;
            return horizontal ? position.x : position.y;
        }

        private void SetPosition(float value)
        {
            // The other axis keeps its current value.
            Vector2 position = GetScrollRect().normalizedPosition;
            if (horizontal)
            {
                position.x = value;
            }
            else
            {
                position.y = value;
            }
            isSettingPosition = true;
            // finally clears the flag even if the assignment throws, so later user scrolls are not
            // ignored.
            try
            {
                scrollRect.normalizedPosition = position;
            }
            finally
            {
                isSettingPosition = false;
            }
        }
    }
}
