/*
 * Fetches the index data for app_id 2 and maps its JSON into a MainInfo holding three lists:
 * position, data and recommend entries. The callback always receives a MainInfo instance. It is
 * filled only when err_code is 0 and the data section is an object, and is empty otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class VideoDal
{
    public IEnumerator GetMainData(Action<bool, string, MainInfo> callback)
    {
        Debug.Log("GetMainData~>" + AppConst.ApiHost + "app/index/index?app_id=2");
        string url = AppConst.ApiHost + "app/index/index?app_id=2";
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            // A failed request's text is its error message and is not parsed; the isOk check
            // below only gates the log line.
            if (!isOk)
            {
                callback.Invoke(false, text, new MainInfo());
                return;
            }
            JsonData resultJson = JsonMapper.ToObject(text);
            // A reply without err_code reads as -1, so it is reported as a failure carrying
            // whatever err_msg holds.
            var err_code = JsonDataConverter.GetInt(resultJson, "err_code", -1);
            
            string errMsg = "";
            MainInfo mainInfo = new MainInfo();
            IList<MainDataInfo> MainDataInfoList = new List<MainDataInfo>();
            IList<MainRecommendInfo> mainRecommendInfoList = new List<MainRecommendInfo>();
            IList<MainPositionInfo> mainPositionInfoList = new List<MainPositionInfo>();
            Debug.Log("errCode~>" + err_code);
            if (err_code == 0)
            {
                JsonData bodySection = JsonDataConverter.GetValue(resultJson, "data") as JsonData;
                // If err_code is 0 but data is not an object, setDataInfo is skipped and the
                // callback still reports success with an empty MainInfo.
                if (bodySection != null && bodySection.IsObject)
                {
                    JsonData jsonPosition = JsonDataConverter.GetValue(bodySection, "position") as JsonData;
                    // Each of the three arrays is optional and read on its own. A missing or
                    // non-array entry leaves its list empty, and the list is still passed to
                    // setDataInfo. For example, position with two items, no data key and recommend
                    // with one item gives lists of 2, 0 and 1.
                    if (jsonPosition != null && jsonPosition.IsArray)
                    {
                        for (int i = 0; i < jsonPosition.Count; i++)
                        {
                            MainPositionInfo mainPositionInfo = new MainPositionInfo();
                            mainPositionInfo.JsonMap(jsonPosition[i]);
                            mainPositionInfoList.Add(mainPositionInfo);
                        }
                    }
                    JsonData jsonData = JsonDataConverter.GetValue(bodySection, "data") as JsonData;
                    if (jsonData != null && jsonData.IsArray)
                    {
                        for (int i = 0; i < jsonData.Count; i++)
                        {
                            MainDataInfo mainDataInfo = new MainDataInfo();
                            mainDataInfo.JsonMap(jsonData[i]);
                            MainDataInfoList.Add(mainDataInfo);
                        }
                    }
                    JsonData jsonRecommendData = JsonDataConverter.GetValue(bodySection, "recommend") as JsonData;
                    if (jsonRecommendData != null && jsonRecommendData.IsArray)
                    {
                        for (int i = 0; i < jsonRecommendData.Count; i++)
                        {
                            MainRecommendInfo mainRecommendInfo = new MainRecommendInfo();
                            mainRecommendInfo.JsonMap(jsonRecommendData[i]);
                            mainRecommendInfoList.Add(mainRecommendInfo);
                        }
                    }

                    mainInfo.setDataInfo(MainDataInfoList, mainRecommendInfoList, mainPositionInfoList);
                }
            }
            else
            {
                errMsg = JsonDataConverter.GetString(resultJson, "err_msg");
            }
            // Success is judged only by err_code. The raw text is logged after the callback has
            // run, so anything the callback logs appears first.
            callback.Invoke(err_code == 0, errMsg, mainInfo);

            if (isOk)
            {
                Debug.Log("text->" + text);
            }
        });
    }
}
