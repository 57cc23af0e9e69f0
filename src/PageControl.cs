/*
 * Builds a row of page-indicator images under this RectTransform and marks the current page.
 * BindingPage sizes the row from the off sprite's texture and the page count, adds one Image child
 * per page with the on sprite on the first, and stores them. pageChanged then gives the on sprite
 * to one index and the off sprite to the rest, so it relies on BindingPage having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageControl : MonoBehaviour {

    public Sprite spritePageOn;

    public Sprite spritePageOff;

    /// <summary>
    /// 保存pageControl所有的Image
    /// </summary>
    Image[] imgItemList;

    /// <summary>
    /// 保存页数
    /// </summary>
    int totalPage;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// 动态创建pageControl，会根据距离和图片大小自动计算pageControl大小
    /// </summary>
    /// <param name="totalPage">总的页码数</param>
    public void BindingPage(int totalPage)
    {
        //保存页数
        this.totalPage = totalPage;

        //距离设置为 8
        float spaceWidth = 8;
        //图片大小
        float itemWidth = spritePageOff.texture.width;
        float itemHeight = spritePageOff.texture.height;
        //根据大小，距离，计算pageControl的大小 
        float pageControlWidth = itemWidth * totalPage + spaceWidth * (totalPage - 1);
        //设置父物体的大小
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(pageControlWidth, itemHeight);

        //实例化image数组
        imgItemList = new Image[totalPage];
        //保存item相对父物体的位置偏移量
        float totalOffset = 0;

        //根据传入的总页数，循环实例化GameObject，添加Image组件
        for (int i = 0; i < totalPage; i++)
        {
            // Worked example: a 20 by 20 texture and 3 pages give a row 20*3 + 8*2 = 76 wide, with
            // items at left insets 0, 28 and 56.
            GameObject item = new GameObject("pageControl" + i, typeof(Image));
            item.transform.parent = gameObject.transform;
            // The two inset calls anchor the item to the parent's left and top edges, so its
            // position comes from the inset and not from where the object was created.
            RectTransform itemRT = item.GetComponent<RectTransform>();
            //利用API设置item位置，偏移量为左边距离totalOffset
            itemRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, totalOffset, itemWidth);
            //贴紧上边，高度为图片高度
            itemRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, itemHeight);
            //左边偏移量累加，为下一个按钮的起始位置
            totalOffset += spaceWidth + itemWidth;

            Image itemImage = item.GetComponent<Image>();

            //将设置图片设置给第一个image
            if (i == 0)
            {
                itemImage.sprite = spritePageOn;
            }
            //将未选中图片，设置给其余image
            else
            {
                itemImage.sprite = spritePageOff;
            }

            //保存image进数组，方便之后根据下标更换图片
            imgItemList[i] = itemImage;
        }

    }

    /// <summary>
    /// 根据下标对应更换image
    /// </summary>
    /// <param name="index"></param>
    public void pageChanged(int index)
    {
        //程序健壮性检测
        if (index > totalPage) return;

        //根据下标更换图片
        for (int i = 0; i < totalPage; i++)
        {
            // An index equal to totalPage, or a negative one, passes the guard and matches no i,
            // so every item shows the off sprite.
            if (i == index)
            {
                imgItemList[i].sprite = spritePageOn;
            }
            else
            {
                imgItemList[i].sprite = spritePageOff;
            }
        }
    }
}
