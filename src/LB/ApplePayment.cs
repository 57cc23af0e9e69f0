/*
 * Verifies an in-app purchase or a restore against the server and applies the returned VIP status
 * to Membership. The payment callbacks receive receipts joined by "&&&", and GetPayParam splits
 * them into receiptsList, which both checks share and which each callback clears. A purchase check
 * waits three seconds before each server request and retries until VIP info comes back or four
 * requests have failed. A restore makes one request and reports the result. The class is not a
 * MonoBehaviour, so its coroutines run on GameManager.Instance, and ActionPaySuccess fires only
 * when the returned info belongs to the logged-in user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LB
{
    public class ApplePayment
    {
        /// <summary>
        /// 待购买商品ID列表，主要用于恢复购买
        /// </summary>
        public string BuyProductIds;

        /// <summary>
        /// 支付成功回调
        /// </summary>
        public Action ActionPaySuccess;

        private OrderDal dal;

        private OrderInfo orderInfo;

        /// <summary>
        /// Receipts from the latest success or restore callback; GetPayParam overwrites them each
        /// time.
        /// </summary>
        private IList<string> receiptsList;

        //支付验证请求次数
        private int checkNum;

        public ApplePayment()
        {
            dal = new OrderDal();
            receiptsList = new List<string>();
        }
        /// <summary>
        /// 苹果支付
        /// </summary>
        public void Pay(int month)
        {
            int userId = Membership.GetInstance().UserId;
        }
        /// <summary>
        /// 显示支付错误信息
        /// </summary>
        /// <param name="msg"></param>
        private void ShowPayErrMsg(bool isOk, string msg)
        {
            // When isOk is true and the order is missing, a fetch error is shown; when isOk is
            // true and an order exists, nothing is shown. A failure shows its reason left-aligned
            // when there is one.
            if (isOk)
            {
                if (orderInfo == null)
                {
                    GameManager.Instance.ShowMsg("获取支付订单信息失败");
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    GameManager.Instance.ShowMsg("支付失败,原因：" + msg, null, TextAnchor.MiddleLeft);
                }
                else
                {
                    GameManager.Instance.ShowMsg("支付失败");
                }
            }
        }

        /// <summary>
        /// 苹果支付成功回调
        /// </summary>
        /// <param name="msg"></param>
        public void ApplePaySuccessCallback(string msg)
        {
            Debug.Log("ApplePaySuccessCallback,msg=" + msg);

            //苹果支付，需要校验收据
            GameManager.Instance.ShowLoading("验证支付信息");
            GetPayParam(msg);
            // The counter is reset before the first check so that an earlier purchase's retries do
            // not count toward this purchase's limit.
            checkNum = 0;

            GameManager.Instance.StartCoroutine(CheckApplePayForServer());
        }

        /// <summary>
        /// 获取支付参数
        /// </summary>
        /// <param name="msg"></param>
        private void GetPayParam(string msg)
        {
            receiptsList.Clear();
            //解析收据
            string[] receiptArr = msg.Split(new string[] { "&&&" }, StringSplitOptions.RemoveEmptyEntries);
            if (receiptArr != null && receiptArr.Length > 0)
            {
                for (int i = 0; i < receiptArr.Length; i++)
                {
                    string receipt = receiptArr[i];
                    this.receiptsList.Add(receipt);
                }
            }
        }

        public void ApplePayFailCallback(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                GameManager.Instance.ShowMsg(msg, null, TextAnchor.MiddleLeft);
            }
            ReleaseApplePay();
        }

        public void ReleaseApplePay()
        {
        }

        /// <summary>
        /// 检查苹果支付请求服务器
        /// </summary>
        private IEnumerator CheckApplePayForServer()
        {
            // checkNum counts failed requests. Values 0 to 3 each allow one request, and the fifth
            // call, with checkNum at 4, gives up. At most four requests go out, each after a 3
            // second wait.
            if (checkNum > 3)
            {
                ShowApplePayFail();
                yield break;
            }

            yield return new WaitForSeconds(3f);

            // Yielding the OrderDal coroutine keeps this coroutine alive until the callback has
            // run. A null vipInfo schedules a fresh coroutine rather than looping here.
            yield return dal.CheckApplePayStatus(receiptsList, (isOk, errMsg, vipInfo) =>
              {
                  // Any returned vipInfo ends the checks, even when it carries another user id. In
                  // that case the loading overlay is cleared without updating membership or firing
                  // ActionPaySuccess.
                  if (vipInfo != null)
                  {
                      //应该检测是否是当前用户
                      if (Membership.Instance.UserId == vipInfo.UserId)
                      {
                          Membership.Instance.SetGameVipInfo(vipInfo);

                          if (ActionPaySuccess != null)
                          {
                              ActionPaySuccess();
                          }


                      }
                      GameManager.Instance.HideLoading();
                      FinishApplePay();
                      ReleaseApplePay();
                  }
                  else
                  {
                      checkNum++;
                      GameManager.Instance.StartCoroutine(CheckApplePayForServer());
                  }
              });
        }

        private void ShowApplePayFail()
        {
            GameManager.Instance.HideLoading();
            GameManager.Instance.ShowMsg("获取服务器支付验证失败，请联系客服人员。", null, TextAnchor.MiddleLeft);
            ReleaseApplePay();
        }

        /// <summary>
        /// 恢复购买
        /// </summary>
        public void RestorePay()
        {
            Debug.Log("只有iOS才提供苹果恢复购买");
        }

        /// <summary>
        /// 恢复购买成功回调
        /// </summary>
        /// <param name="msg"></param>
        public void RestorePaySuccessCallback(string msg)
        {

            GameManager.Instance.ShowLoading("验证恢复购买信息");

            GetPayParam(msg);

            GameManager.Instance.StartCoroutine(CheckRestoreForServer());
        }

        /// <summary>
        /// 请求服务器验证恢复购买状态
        /// </summary>
        private IEnumerator CheckRestoreForServer()
        {
            // A restore makes a single request with no delay or retry. Every outcome clears the
            // loading overlay and ends with ReleaseApplePay.
            yield return dal.CheckApplePayStatus(receiptsList, (isOk, errMsg, vipInfo) =>
             {
                 GameManager.Instance.HideLoading();
                 if (isOk)
                 {
                     if (vipInfo != null)
                     {
                         //应该检测是否是当前用户
                         if (Membership.Instance.UserId == vipInfo.UserId)
                         {

                             // A restored record for this user still leaves membership untouched
                             // when GameVip is false. Only an active VIP is stored and reported
                             // through ActionPaySuccess.
                             if (!vipInfo.GameVip)
                             {
                                 GameManager.Instance.ShowMsg("恢复购买操作成功，但您不是VIP会员或VIP已过期");
                             }
                             else
                             {
                                 GameManager.Instance.ShowMsg("恢复购买操作成功");

                                 Membership.Instance.SetGameVipInfo(vipInfo);

                                 if (ActionPaySuccess != null)
                                 {
                                     ActionPaySuccess();
                                 }
                             }
                         }
                         else
                         {
                             GameManager.Instance.ShowMsg("没有找到您的购买记录");
                         }
                         // FinishApplePay runs whenever vipInfo is present, whether or not the
                         // user ids matched.
                         FinishApplePay();
                     }
                     else
                     {
                         GameManager.Instance.ShowMsg("没有找到您的购买记录");
                     }
                 }
                 else if (!string.IsNullOrEmpty(errMsg))
                 {
                     GameManager.Instance.ShowMsg(errMsg);
                 }
                 else
                 {
                     GameManager.Instance.ShowMsg("恢复购买请求失败");
                 }

                 ReleaseApplePay();

             });
        }

        /// <summary>
        /// 苹果支付完成
        /// </summary>
        private void FinishApplePay()
        {

        }
    }
}
