/*
 * Sends signed JSON requests to the game server and applies the replies to GlobalSettings.
 * PostLogin and PostStrings build a Hashtable of fields, and AddNormalBody appends client info.
 * PostHashtable signs the table with a nonce and turns it into UTF-8 bytes, optionally through
 * Chicken.ChickenBake. PostBytes queues the PostStart coroutine on CoroutineMgr, then parses the
 * reply, handles forced updates and error codes (401 starts a new login), and hands the "data"
 * object to UpdateData. UpdateData copies each known key into settings, raises Lua events through
 * MessageMgr and saves. GetServerTime separately fetches the server clock with a HEAD request and
 * stores it in TimeMgr.ServerTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using NetEarnSDK;
using UnityEngine;
using UnityEngine.Networking;

namespace ValsaTor
{
   
    [ManagerPriority(6)]
    public class HttpManager : IManager<HttpManager>
    {
         /// <summary>
         /// Adds the client fields sent with every request. Hashtable.Add throws on an existing
         /// key, so the table must not already hold os_name, app_pkg, app_version or local_time.
         /// </summary>
         private void AddNormalBody(Hashtable data)
         {
             data.Add("os_name",GlobalSettings.Instance.Connection.OsName);
             data.Add("app_pkg",GlobalSettings.Instance.Connection.AppPackageName);
             data.Add("app_version",GlobalSettings.Instance.Connection.AppVersion);
             data.Add("local_time",GlobalSettings.Instance.Connection.Time);
         }
        /// <summary>
        /// Logs in as a bound account (type 1 with openid and unionid) when the game is bound and a
        /// Unionid is stored, and otherwise as a device login (type 0 with deviceid). The reply
        /// goes through UpdateData, which can store the token that PostStart later sends as
        /// Authorization.
        /// </summary>
        public void PostLogin(Action<bool> callback)
        {
            // Example: IsBind true with an empty Unionid gives 0, so the device id is sent instead
            // of openid and unionid.
            var loginType = GlobalSettings.Instance.Game.IsBind &&
                            !string.IsNullOrEmpty(GlobalSettings.Instance.Connection.Unionid)
                ? 1
                : 0;


            Hashtable data = new Hashtable();
            data.Add("nickname",GlobalSettings.Instance.Game.Name);
            data.Add("headimgurl",GlobalSettings.Instance.Connection.HeadUrl);
            if (loginType == 0)
            {
        
                data.Add("type","0");
                data.Add("deviceid",GlobalSettings.Instance.Connection.DeviceId);
            }
            else if (loginType == 1)
            {
                data.Add("type","1");
                data.Add("openid",GlobalSettings.Instance.Connection.Openid);
                data.Add("unionid",GlobalSettings.Instance.Connection.Unionid);
            }
            AddNormalBody(data);
            // Login is always sent with isChicken true, so its body goes through
            // Chicken.ChickenBake.
            PostHashtable (GlobalSettings.Instance.Connection.SERVER_ADDR+GlobalSettings.Instance.Connection.SERVER_API_HTTPS_AUTH, data, callback,true);
        }

     

        /// <summary>
        /// Posts AddNormalBody's fields plus the pairs in body, read as key, value, key, value.
        /// body needs an even length and no repeated key, since Hashtable.Add throws on duplicates.
        /// Example: {"id","7","kind","2"} adds id=7 and kind=2.
        /// </summary>
        public void PostStrings(string url,string[] body, Action<bool> action,bool isChicken)
        {
            Hashtable data = new Hashtable();
            AddNormalBody(data);
            int len = body.Length;
            for (int i = 0; i < len; i+=2)
            {
                data.Add(body[i],body[i+1]);
            }
            PostHashtable(url, data, action,isChicken);
        }

        /// <summary>
        /// The sign is computed before sign and nonce are added, so it covers only the request
        /// fields. Adding them first would change what HttpApiHelps.Sign sees. body is changed in
        /// place.
        /// </summary>
        private void PostHashtable(string url, Hashtable body, Action<bool> action,bool isChicken)
        {
            if (GlobalSettings.Instance.Game.devType == DevType.Debug)
            {
                LogHelper.Log("发送" +body.toJson());
            }

            string nonce= HttpApiHelps.randomChat();
            var sign = HttpApiHelps.Sign(body, nonce);
            body.Add("sign",sign);
            body.Add("nonce",nonce);
            if (isChicken)
            {
                // With isChicken, the JSON text goes through Chicken.ChickenBake and that result
                // is sent. The Content-Type header stays application/json either way.
                var d = Chicken.ChickenBake(body.toJson());
                var bytes = System.Text.Encoding.UTF8.GetBytes(d);
                PostBytes(bytes, url,action);
            }
            else
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(body.toJson());
                PostBytes(bytes, url,action);
            }
        }

        /// <summary>
        /// Applies a server data object key by key. Each key is optional and is read only when
        /// present and non-null. Values go through ToString, so numbers and strings both parse.
        /// GlobalSettings.Save runs once at the end. A value that does not parse throws, which
        /// skips the remaining keys and the save.
        /// </summary>
        public void UpdateData(Hashtable data)
        {
            if (GlobalSettings.Instance.Game.devType == DevType.Debug)
            {
                LogHelper.Log("收到" + data.toJson());
            }

            if (data.ContainsKey("new_user") && data["new_user"] != null)
            {
                GlobalSettings.Instance.Connection.IsNewUser = bool.Parse(data["new_user"].ToString());
            }
            
            if (data.ContainsKey("is_verified") && data["is_verified"] != null)
            {
                GlobalSettings.Instance.Connection.IsVertify = bool.Parse(data["is_verified"].ToString());
            }

            if (data.ContainsKey("is_visitor") && data["is_visitor"] != null)
            {
                GlobalSettings.Instance.Connection.IsGuest =  bool.Parse(data["is_visitor"].ToString());
            }

            if (data.ContainsKey("token") && data["token"] != null)
            {
                GlobalSettings.Instance.Connection.Token =  (string)data["token"];
            }

            if (data.ContainsKey("user_id") && data["user_id"] != null)
            {
                GlobalSettings.Instance.Connection.UserId =  (string)data["user_id"];
            }
            
            if (data.ContainsKey("register_time") && data["register_time"] != null)
            {
                GlobalSettings.Instance.Connection.RegisterTime = double.Parse(data["register_time"].ToString());
            }
            
            if (data.ContainsKey("nickname") && data["nickname"] != null)
            {
                GlobalSettings.Instance.Game.Name =  (string)data["nickname"];
            }

            if (data.ContainsKey("headimgurl") && data["headimgurl"] != null)
            {
                GlobalSettings.Instance.Connection.HeadUrl =  (string)data["headimgurl"];
            }

            if (data.ContainsKey("level") && data["level"] != null)
            {
                GlobalSettings.Instance.Game.PlayerLevel =  int.Parse(data["level"].ToString());
            }
            if (data.ContainsKey("extra_01") && data["extra_01"] != null)
            {
                GlobalSettings.Instance.Game.IdiomLevel =  int.Parse(data["extra_01"].ToString());
            }

            // extra_02 equal to 1 asks Lua to show the ui_view_notice view; any other value is
            // parsed and then ignored.
            if (data.ContainsKey("extra_02") && data["extra_02"] != null)
            {
                var openStatus = int.Parse(data["extra_02"].ToString());
                if (openStatus == 1)
                {
                    IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_VIEW_TO_SHOW", "ui_view_notice");
                }
              
            }

            if (data.ContainsKey("extra_03") && data["extra_03"] != null)
            {
                // extra_03, compose_items and buy_items are cast to string, so the server must
                // send them as JSON text rather than as nested objects.
                GlobalSettings.Instance.Game.SetTreeSaveInfoFromJson((string)data["extra_03"]);
            }

            if (data.ContainsKey("coin") && data["coin"] != null)
            {
                // Parsed as a float and then truncated to uint, so "12.7" becomes 12; happylot
                // below follows the same rule.
                GlobalSettings.Instance.Game.Diamond =  (uint)float.Parse(data["coin"].ToString());
            }
            if (data.ContainsKey("happylot") && data["happylot"] != null)
            {
                GlobalSettings.Instance.Game.Money = (uint) float.Parse(data["happylot"].ToString());
            }
            if (data.ContainsKey("last_local_time") && data["last_local_time"] != null)
            {
                GlobalSettings.Instance.Connection.LastPushUserTime = double.Parse(data["last_local_time"].ToString());
            }
            if (data.ContainsKey("compose_items") && data["compose_items"] != null)
            {
                GlobalSettings.Instance.Game.SetCompoundListFromJson((string)data["compose_items"]);
            }

            if (data.ContainsKey("buy_items") && data["buy_items"] != null)
            {
                GlobalSettings.Instance.Game.SetCompoundRecordFromJson((string)data["buy_items"]);
            }
            
            if (data.ContainsKey("today_coin") && data["today_coin"] != null)
            {
                GlobalSettings.Instance.Game.TodayDiamond =  (float.Parse(data["today_coin"].ToString()));
            }
            if (data.ContainsKey("total_coin") && data["total_coin"] != null)
            {
                GlobalSettings.Instance.Game.TotalDiamond =   (float.Parse(data["total_coin"].ToString()));
            }
            // type selects how each list entry is applied: 1 updates tasks, 2 updates withdraw
            // entries, and any other value parses the entries but changes nothing.
            // E_STATE_DATA_UPDATE fires with the type whenever a list is present.
            if (data.ContainsKey("type")  && data["type"] != null)
            {
                var type = int.Parse(data["type"].ToString());
                if (data.ContainsKey("list") && data["list"] != null)
                {
                    List<object> list = data["list"] as List<object>;
                    // Each element must be a Dictionary<string, object> holding id, pro_current,
                    // pro_total and status; a missing field throws.
                    foreach (Dictionary<string, object> itemData in list)
                    {
                        int id = int.Parse(itemData["id"].ToString());
                        int progress = int.Parse(itemData["pro_current"].ToString());
                        int total = int.Parse(itemData["pro_total"].ToString());
                        int status = int.Parse(itemData["status"].ToString());
                        if (type == 1)
                        {
                            UpdateTask(id, progress, status);
                        }
                        else if(type == 2)
                        {
                            UpdateWithdraw(id, progress, total);
                        }
                
                    }
                    IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_STATE_DATA_UPDATE", type);
                }
        
            }
            
            // A page of wallet records is recognised by pageInfo and list appearing without type.
            // The record list is cleared first, so it holds only the latest page.
            if (data.ContainsKey("pageInfo") && !data.ContainsKey("type") && data.ContainsKey("list") 
                                             && data["list"] != null)
            {
                GlobalSettings.Instance.Game.DiamondRecordList.Clear();
                List<object> list = data["list"] as List<object>;
                foreach (Dictionary<string, object> itemData in list)
                {
                    string time = itemData["local_time"].ToString();
                    string desc = itemData["desc"].ToString();
                    float diamond = float.Parse(itemData["gain_coin"].ToString());
                    GlobalSettings.Instance.Game.DiamondRecordList.Add(new GlobalSettings.DiamondRecordInfo()
                    {time=time,desc=desc,diamond=diamond});
                }
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_WALLET_CHANGE", "");
            }
            
            // Joins the spin reward fields with "&". A missing key such as reward_type reads as
            // null from the Hashtable and becomes an empty part, e.g. 3&1&&5&10&200.
            if (data.ContainsKey("award_id") && data.ContainsKey("award_type") && data.ContainsKey("reward_amount"))
            {
                string des = (data["award_id"] + "&" + data["award_type"] + "&" + 
                              data["reward_type"] + "&" + 
                              data["reward_amount"] + "&" + data["reward_amount_double"] +
                              "&" + data["coin"]);
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, "E_TRUNTABLE_SERVER_COMEBACK",des);
            }

            GlobalSettings.Save();
        }

        /// <summary>
        /// Keeps the stored Total of a known task and uses 0 for an unknown one, since the server's
        /// pro_total is not passed in here.
        /// </summary>
        private void UpdateTask(int id, int progress, int status)
        {
            GlobalSettings.TaskSettings task = GlobalSettings.Instance.Task;
            GlobalSettings.EventStruct known = task.GetTask(id);
            task.SetTaskProgress(id, progress, known == null ? 0 : known.Total);
            task.GetTask(id).Status = status;
        }

        private void UpdateWithdraw(int id, int progress, int total)
        {
            GlobalSettings.Instance.Game.SetWithdrawData(id, progress, total);
        }



        /// <summary>
        /// Sends the bytes through PostStart and handles the reply text in a fixed order. A parse
        /// failure gives false. A forced update opens the update URL and gives false. A non-zero
        /// code goes to OnError and gives false. Only a reply with a "data" key gives true, after
        /// UpdateData runs when data is an object.
        /// </summary>
        private void PostBytes(byte[] data, string url, Action<bool> action)
        {
         
            Action<string> onResponse = (text) =>
            {
                // PostStart passes null on HTTP errors and non-200 codes, so in those cases action
                // is not invoked.
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                var res = MiniJSON2.Json.toHashTable(MiniJSON2.Json.Deserialize(text) as Dictionary<string, object>);
                if (res == null)
                {
                    action.Invoke(false);
                    return;
                }
                
                // is_update is read from every reply before code; when it is true and update_info
                // is present, update_info.url is opened in the system browser.
                if (bool.Parse(res["is_update"].ToString()) && res.ContainsKey("update_info"))
                {
                    Application.OpenURL(((Hashtable)res["update_info"])["url"] as string);
                    
                    action.Invoke(false);
                    return;
                    
                }
                
                int code = int.Parse(res["code"].ToString());
                if (code != 0)
                {
                    OnError(code, res);
                    action.Invoke(false);
                    return;
                }

                if (res.ContainsKey("data"))
                {
                    Hashtable body = res["data"] as Hashtable;
                    if (body != null)
                    {
                        UpdateData(body);
                    }
                
                    action.Invoke(true);
                    return;
                }
                
                action.Invoke(false);
                return;
            };
            
            IManager<CoroutineMgr>.Instance.AddCoroutine(PostStart(url, data, onResponse));
        }

        /// <summary>
        /// Returns at once; the result arrives later through Head into TimeMgr.ServerTime. TimeMgr
        /// calls this at Init and every 60 unscaled seconds.
        /// </summary>
        public void GetServerTime()
        {
            IManager<CoroutineMgr>.Instance.AddCoroutine(Head(GlobalSettings.Instance.Connection.SERVER_ADDR + GlobalSettings.Instance.Connection.SERVER_API_HTTPS_GET_TIME));
        }
        
        /// <summary>
        /// The time arrives in the ETag header. ETag values are quoted, so the first and last
        /// characters are cut off. Chicken.Ate then turns the rest into text that is parsed as a
        /// long, which TimeMgr treats as milliseconds.
        /// </summary>
        IEnumerator Head(string url)
        {
            using UnityWebRequest request = UnityWebRequest.Head(url);
            yield return request.SendWebRequest();
            // Only HTTP errors are logged; a network error or a non-200 code leaves ServerTime
            // unchanged.
            if (request.isHttpError)
            {
                LogHelper.LogError("[UrlController]request.responseCode = " + request.error);
                yield break;
            }
            else
            {
              
                if (request.responseCode is 200) {
                    var dateData = request.GetResponseHeader("ETag").Substring(1);
                    dateData = dateData.Substring(0, (dateData.Length - 1));
                    var serverTime = long.Parse(Chicken.Ate(dateData,"<SERVER_AK_SALT>","<SERVER_AK_SALT_IV>"));
                    IManager<TimeMgr>.Instance.ServerTime = serverTime;
                    yield break;
                   
                }
                else {
           
                    yield break;
              
                }
            }
        }

        /// <summary>
        /// Posts raw bytes: the request is created with an empty form and its upload handler is
        /// replaced by UploadHandlerRaw. callback receives the body text on 200 and null on any
        /// other result.
        /// </summary>
        IEnumerator PostStart(string url, byte[] data, Action<string> callback)
        {
          
            using UnityWebRequest request = UnityWebRequest.Post(url, "");
            request.SetRequestHeader("Content-Type", "application/json");
            
            // The stored Token goes into the Authorization header only after login, so the login
            // request itself is sent without it.
            if (GlobalSettings.Instance.Game.IsLogined)
            {
                request.SetRequestHeader("Authorization", GlobalSettings.Instance.Connection.Token);
            }
        
            request.uploadHandler = new UploadHandlerRaw(data);
            yield return request.SendWebRequest();
            if (request.isHttpError)
            {
                LogHelper.LogError(
                    $"HttpManager Post: {url} Error, request.error : {request.error} ");
                callback(null);
                yield break;
            }
            else
            {
                if (request.responseCode == 200)
                {
                    callback(request.downloadHandler.text);
                    yield break;
                }
            
                callback(null);
                LogHelper.LogError($"HttpManager Post: {url} , request.responseCode : {request.responseCode} ");
                yield break;
            }

        }
        

        /// <summary>
        /// Logs the whole reply. Code 401 starts a new PostLogin with an empty callback, whose
        /// reply refreshes the token through UpdateData; other codes are only logged.
        /// </summary>
        private void OnError(int code, Hashtable res)
        {
            LogHelper.LogError(res.toJson());
            switch (code)
            {
                case 401:
                    //重新登录
                    LogHelper.Log(" <<<<<<<ErrorCode: 401 --- 逻辑层请求重新登录>>>>>");
                    PostLogin(result => { });
                    break;   
            }
            
        }


    }
}
