/*
 * Marks the current user's game task as finished on the server and reports true only when the
 * reply's integer data equals 1.
 */
using System.Collections;

public class TaskDal
{
    public IEnumerator CompleteTask(System.Action<bool> callback)
    {
        int userId = Membership.GetInstance().UserId;
        // With no logged-in user (id 0), the coroutine ends without sending a request and without
        // calling callback.
        if (userId == 0) yield break;
        string url = AppConst.ApiHost + "v1/task/finish?type=game&user_id=" + userId;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiIntValueInfo model = jsonDataHelper.GetIntValue(isOk, text);
            if (model.Data == 1)
            {
                callback.Invoke(true);
            }
            else
            {
                callback.Invoke(false);
            }
        });
    }
}
