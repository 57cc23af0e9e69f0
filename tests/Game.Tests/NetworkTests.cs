/*
 * Tests how the game's two HTTP clients build, sign and answer requests. Each test queues a reply
 * on the test API server, runs a service coroutine on a throwaway MonoBehaviour, and then inspects
 * the request the server recorded or the value handed to the callback. Game requests append the
 * common query and, once a user is logged in, the user token. They are signed with an uppercase
 * MD5 of the sorted, lowercased query plus a platform tag. Common-host requests use a framework
 * version field and are signed with a shared secret instead. The last tests fix how HTTP errors,
 * non-JSON bodies, missing sections and refused connections reach the callbacks.
 */
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Worker that runs the game's request coroutines, as the services run them on GameManager.
    /// </summary>
    public class CoroutineHost : MonoBehaviour
    {
    }

    public class NetworkTests : GameTest
    {
        /// <summary>
        /// Hashes the UTF-8 bytes and writes each byte as two uppercase hex digits, giving the
        /// 32-character form the tests compare with the app-sign header.
        /// </summary>
        static string Md5Upper(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Runs one request coroutine to completion from the test's point of view, so the
        /// assertions that follow see the recorded request and the callback's result.
        /// </summary>
        void Run(IEnumerator routine)
        {
            // A fresh GameObject per call, so coroutines left over from an earlier Run cannot keep
            // this wait going.
            CoroutineHost host = new GameObject("host").AddComponent<CoroutineHost>();
            host.StartCoroutine(routine);
            // The && binds tighter than ||, so the wait ends when the host stops being active, or
            // when at least one request is recorded and more than three frames have passed. The
            // limit of 50 is passed on to RunUntil.
            Engine.RunUntil(() => !host.isActiveAndEnabled || Api.Requests.Count > 0 && Time.frameCount > 3, 50);
            // Extra frames after the request is seen, so the response can be read and the callback
            // invoked before the assertions run.
            Engine.RunFrames(3);
        }

        [Fact]
        public void GameApiRequestsCarryTheCommonQueryAndSignTheSortedQuery()
        {
            // Registers the body the test server returns for this path; the callback should
            // receive it unchanged.
            Reply("v1/x", "{\"err_code\":0,\"data\":\"ok\"}");
            string text = null;

            Run(new NetworkService().CallAPI(AppConst.ApiHost + "v1/x?b=2&a=1&empty=", (isOk, t) => text = t));

            ApiServer.Server.Request request = Api.Requests.Single();
            // The common parameters follow the caller's own in a fixed order, and the caller's
            // order is kept, empty parameter included.
            Assert.Equal("b=2&a=1&empty=&platform=android&channel_id=2&device=mobile&version=1.0.0", request.Query);
            // The signed text differs from the query: keys are sorted, empty= is left out, and the
            // channel tag is appended with no separator.
            Assert.Equal(Md5Upper("a=1&b=2&channel_id=2&device=mobile&platform=android&version=1.0.0" + AppConst.ChannelTag_Android), request.Headers["app-sign"]);
            // The game client sends the channel id as its app-id.
            Assert.Equal("2", request.Headers["app-id"]);
            Assert.Equal("{\"err_code\":0,\"data\":\"ok\"}", text);

            // A second request on the same server, so the test reads the last recorded request
            // rather than the single one.
            Run(new NetworkService().CallAPI(AppConst.ApiHost + "v1/x?user_id=5&userName=Tom", (isOk, t) => { }));
            // Mixed-case input is signed lowercased: userName=Tom becomes username=tom, and in the
            // signed text it sits before user_id=5.
            Assert.Equal(Md5Upper("channel_id=2&device=mobile&platform=android&username=tom&user_id=5&version=1.0.0" + AppConst.ChannelTag_Android), Api.Requests.Last().Headers["app-sign"]);
        }

        [Fact]
        public void LoggedInUserTokenIsAddedAndSigned()
        {
            UserInfo user = new UserInfo();
            // A user with id 7 and token T0K, set as the current member so the next call counts as
            // logged in.
            user.JsonMap(JsonMapper.ToObject("{\"user_id\":7,\"user_token\":\"T0K\"}"));
            Membership.Instance.SetUserInfo(user);

            Run(new NetworkService().CallAPI(AppConst.ApiHost + "v1/x", (isOk, t) => { }));

            ApiServer.Server.Request request = Api.Requests.Single();
            // The token is appended last and sent in its original case.
            Assert.EndsWith("&user_token=T0K", request.Query);
            Assert.Equal("7", request.Headers["user-id"]);
            // In the signature the token is lowercased to t0k and sorted among the common keys.
            Assert.Equal(Md5Upper("channel_id=2&device=mobile&platform=android&user_token=t0k&version=1.0.0" + AppConst.ChannelTag_Android), request.Headers["app-sign"]);
        }

        [Fact]
        public void CommonApiSignsWithTheSharedSecret()
        {
            // The common client sends framework_ver where the game client sends version.
            Run(new CommonNetwork().CallAPI(AppConst.CommonHost + "v1/res/last-updated-at", (isOk, t) => { }));

            ApiServer.Server.Request request = Api.Requests.Single();
            Assert.Equal("platform=android&channel_id=2&device=mobile&framework_ver=1.0.0", request.Query);
            // Same sort-and-hash scheme as the game client, but with the shared common secret as
            // the suffix.
            Assert.Equal(Md5Upper("channel_id=2&device=mobile&framework_ver=1.0.0&platform=android" + AppConst.CommonSecret), request.Headers["app-sign"]);
            // The common client sends the fixed application id as app-id, not the channel id.
            Assert.Equal(AppConst.AppId, request.Headers["app-id"]);

            Run(new CommonNetwork().CallAPI(AppConst.CommonHost + "v1/res/last-updated-at?user_id=5&userName=Tom", (isOk, t) => { }));
            Assert.Equal(Md5Upper("channel_id=2&device=mobile&framework_ver=1.0.0&platform=android&username=tom&user_id=5" + AppConst.CommonSecret), Api.Requests.Last().Headers["app-sign"]);
        }

        [Fact]
        public void CommonApiHttpErrorGivesNoData()
        {
            // Starts non-null, so the Null assertion shows the callback ran and passed null.
            CommonCacheTimeInfo received = new CommonCacheTimeInfo();

            // No reply is registered for this request, and by this test's name the server answers
            // with an HTTP error.
            Run(new CommonDal().GetCacheTime(info => received = info));

            Assert.Null(received);
        }

        [Fact]
        public void GameApiPassesAnHttpErrorBodyOnAndANonJsonBodyIsAnException()
        {
            string exception = null;
            // Captures only messages logged as exceptions.
            Application.logMessageReceived += (condition, stack, type) =>
            {
                if (type == LogType.Exception)
                    exception = condition;
            };
            // Stays null if the callback is never invoked, which is what this case expects.
            bool? ok = null;

            Run(new LevelDal().GetCacheTime((isOk, info) => ok = isOk));

            // The error body is passed on to the JSON parser, which throws before the callback
            // runs, so ok keeps its initial value.
            Assert.Null(ok);
            Assert.StartsWith("JsonException", exception);
        }

        [Fact]
        public void MainDataWithoutASectionLeavesOnlyThatListEmpty()
        {
            // A body with only the data section: DataList gets the one item, and the other two
            // lists come out empty rather than null.
            Reply("app/index/index", "{\"err_code\":0,\"data\":{\"data\":[{\"id\":3}]}}");
            MainInfo main = null;

            Run(new VideoDal().GetMainData((isOk, msg, info) => main = info));

            Assert.Equal(3, main.DataList.Single().Id);
            Assert.Empty(main.PositionList);
            Assert.Empty(main.RecommendList);

            // With no data member at all, the callback still receives a MainInfo object.
            Reply("app/index/index", "{\"err_code\":0}");
            main = null;
            Run(new VideoDal().GetMainData((isOk, msg, info) => main = info));
            Assert.NotNull(main);

            // Points the API host at port 1 on loopback so the request fails at the transport
            // level.
            AppConst.ApiHost = "http://127.0.0.1:1/";
            string error = null;
            Run(new VideoDal().GetMainData((isOk, msg, info) => error = msg));
            // A transport failure gives the fixed connection-failure message through the msg
            // parameter.
            Assert.Equal("连接服务器失败，请检查网络连接是否正常", error);
        }

        [Fact]
        public void TransportFailureGivesAnErrorMessage()
        {
            AppConst.ApiHost = "http://127.0.0.1:1/";
            bool? ok = null;

            Run(new LevelDal().GetCacheTime((isOk, info) => ok = isOk));

            // Unlike the HTTP-error case, a transport failure does invoke the callback, with
            // false.
            Assert.False(ok);
        }
    }
}
