/*
 * Reports and fetches a user's game study progress over HTTP as coroutines. UpdateProgress sends
 * the game id list in a query string, and its empty lambda discards the reply. GetStudyProgress
 * parses its JSON by hand with LitJson, reading a progress array nested inside a data object
 * beside the user id.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;

public class StudyDal
{

    public IEnumerator UpdateProgress(string game_ids, Action<bool, string,bool> callback) {
        int userId = Membership.GetInstance().UserId;
        // game_ids is appended unescaped, so its format and characters must already suit a query
        // string.
        string url = AppConst.ApiHost + "v1/game/save-progress?user_id=" + userId + "&game_ids=" + game_ids;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => { });
    }

    public IEnumerator GetStudyProgress(Action<bool, string, IList<StudyProgressInfo>, int> callback)
    {
        int userId = Membership.GetInstance().UserId;
        string url = AppConst.ApiHost + "v1/game/progress?user_id=" + userId;
        NetworkService service = new NetworkService();

        yield return service.CallAPI(url, (isOk, text) => {
            // A failed request's text is its error message, as in the JsonDataHelper paths.
            if (!isOk)
            {
                callback.Invoke(false, text, null, 0);
                return;
            }
            JsonData resultJson = JsonMapper.ToObject(text);
            // A reply with no err_code reads as -1 and takes the error path.
            var err_code = JsonDataConverter.GetInt(resultJson, "err_code", -1);
            if (err_code == 0)
            {
                JsonData bodySection = JsonDataConverter.GetValue(resultJson, "data") as JsonData;
                int id = JsonDataConverter.GetInt(bodySection, "user_id", 0);
                JsonData jsonData = JsonDataConverter.GetValue(bodySection, "data") as JsonData;
                IList<StudyProgressInfo> studyProgressList = new List<StudyProgressInfo>();
                // Example: {"err_code":0,"data":{"user_id":7,"data":[a,b]}} yields two
                // StudyProgressInfo entries and id 7. If the inner data is missing or not an
                // array, the call reports failure with an empty message even though err_code was
                // 0.
                if (jsonData != null && jsonData.IsArray)
                {
                    for (int i = 0; i < jsonData.Count; i++)
                    {
                        StudyProgressInfo studyInfo = new StudyProgressInfo();
                        studyInfo.JsonMap(jsonData[i]);
                        studyProgressList.Add(studyInfo);
                    }
                    callback.Invoke(true, "", studyProgressList, id);
                }
                else
                {
                    callback.Invoke(false, "", null, 0);
                }

            }
            else
            {
                string errMsg = JsonDataConverter.GetString(resultJson, "err_msg");
                callback.Invoke(false, errMsg, null, 0);
            }
        });
    }
}
