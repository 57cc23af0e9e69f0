/*
 * Binds one OrderProductInfo to a product list item and tracks whether it is selected. BindInfo
 * fills the texts and thumbnail and, treating every product as bought when the user is a game VIP,
 * hides the checkbox and shows the bought mark; otherwise the checkbox and new mark show.
 * ClickItem flips the selection, redraws it through SetSelect and passes the product and new state
 * to clickCallback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ProductBehaviour : MonoBehaviour
{
    public Image imgThumb;
    public Text textName;
    public Text textIntro;
    public Text textPrice;
    public Text textStatus;
    public Image imgStatus;

    public GameObject goSelect;
    public Sprite sSelectOn;
    public Sprite sSelectOff;
    public Sprite sStatusIsBuy; //已购买标记
    public Sprite sStatusIsNew; //新标记

    [HideInInspector] public OrderProductInfo productInfo;
    [HideInInspector] public bool IsSelected;

    public System.Action<OrderProductInfo, bool> clickCallback;

    public bool IsBuy = false;

    void Start()
    {
    }

    /// <summary>
    /// Does nothing until productInfo is set. PriceTag is shown first and replaced by the bought
    /// text when IsBuy is true.
    /// </summary>
    public void BindInfo()
    {
        if (productInfo != null)
        {
            if (Membership.GetInstance().GameVip)
            {
                IsBuy = true;
            }
            else
            {
                IsBuy = false;
            }

            AsyncImageBehaviour.GetInstance().SetImage(productInfo.Thumb, imgThumb);
            textName.text = productInfo.ProductName;
            textIntro.text = productInfo.Intro;
            textPrice.text = productInfo.Price;
            textStatus.text = productInfo.PriceTag;

            if (IsBuy)
            {
                goSelect.SetActive(false); //不显示复选框(购买后)
                textStatus.text = "已购买"; //字样显示已购买
                imgStatus.sprite = sStatusIsBuy; //小标记显示红色已购买
            }
            else
            {
                goSelect.SetActive(true); //显示复选框
                imgStatus.sprite = sStatusIsNew; //小标记显示新
            }

            SetSelect(IsSelected);
        }
    }

    /// <summary>
    /// Stores the state and swaps the checkbox sprite, even when BindInfo has hidden the box for a
    /// bought item.
    /// </summary>
    public void SetSelect(bool isSelected)
    {
        IsSelected = isSelected;
        if (IsSelected)
            goSelect.GetComponent<Image>().sprite = sSelectOn;
        else
            goSelect.GetComponent<Image>().sprite = sSelectOff;
    }

    /// <summary>
    /// clickCallback is optional; when it is unset the selection only changes on this item.
    /// </summary>
    public void ClickItem()
    {
        if (IsBuy)
        {
            GameManager.Instance.ShowMsg("您已经购买过该商品，请不要重复购买");
        }

        IsSelected = !IsSelected;
        SetSelect(IsSelected);

        if (clickCallback != null)
        {
            clickCallback(productInfo, IsSelected);
        }
    }
}
