/*
 * Sends HTTP POST requests through Unity's WWW, with at most one in flight per API name. POST
 * lazily creates a persistent manager object; Post registers an HttpSession under the package's
 * MessageAPI and starts a coroutine, refusing a second post while that API's session exists. The
 * coroutine builds the URL from HTTP_HOST_IP and MessageAPI, and DataConvertor both produces the
 * body and fills the reply into RelevantRevPackage. An optional IHttpResponser can veto a post or
 * swallow callbacks by returning BREAK. A killed or replaced session receives no callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// Http管理器
    /// </summary>
    public class HttpManager : MonoBehaviour
    {
        /// <summary>
        /// 网络配置
        /// </summary>
        public static Dictionary<string, string> HTTPHeader = null;
        /// <summary>
        /// The URL is this value followed directly by MessageAPI with nothing between, so scheme,
        /// port and separator must be in one of the two.
        /// </summary>
        public static string HTTP_HOST_IP = "127.0.0.1";
        /// <summary>
        /// 数据转化器
        /// </summary>
        public static IHttpDataConvertor DataConvertor = null;
        /// <summary>
        /// http服务器回应器
        /// </summary>
        static IHttpResponser HttpResponser = null;
        /// <summary>
        /// Created on the first POST; its Awake keeps it across scene loads.
        /// </summary>
        static HttpManager HttpManagerInstance = null;
        /// <summary>
        /// Http请求会话列表 
        /// </summary>
        static Dictionary<string, HttpSession> HttpSessions = new Dictionary<string, HttpSession>();
        
        /// <summary>
        /// 设置 回应器，制定管理器类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static void SetResponser<T>() where T : IHttpResponser
        {
            // Only one responser exists at a time: the previous one's GameObject is destroyed
            // first.
            ClearResponser();
            HttpResponser = new GameObject().AddComponent<T>();
        }
        public static void ClearResponser()
        {
            if (HttpResponser != null)
            {
                UnityEngine.Object.Destroy(HttpResponser.gameObject);
                HttpResponser = null;
            }
        }
        public static void KillSession(string netMsg)
        {
            // Dropping a session does not stop its request: when the reply arrives, the responser
            // is still notified but the caller's callbacks are skipped, and a new post of the same
            // API may start at once.
            if (HttpSessions.ContainsKey(netMsg))
            {
                HttpSessions.Remove(netMsg);
            }
        }
        public static void KillAllSession()
        {
            HttpSessions.Clear();
        }
        
        public static bool POST(HttpSendPackage sendPackage, HttpSession.EventResponseSuccessed onResponseSuccessed = null, HttpSession.EventResponseFailed onResponseFailed = null)
        {
            if (sendPackage == null)
            {
                Debug.LogError("消息包不能为空");
                return false;
            }
            if (HttpManagerInstance == null)
            {
                HttpManagerInstance = new GameObject().AddComponent<HttpManager>();
            }
            // Returns false for an API already in flight or a responser veto, and true when the
            // request is started.
            return HttpManagerInstance.Post(sendPackage, onResponseSuccessed, onResponseFailed);
        }

        void Awake()
        {
            gameObject.name = "_torvilor_http_request";
			gameObject.hideFlags = HideFlags.NotEditable;
            DontDestroyOnLoad(gameObject);
        }

        public bool Post(HttpSendPackage package, HttpSession.EventResponseSuccessed onResponseSuccessed, HttpSession.EventResponseFailed onResponseFailed)
        {
            if (HttpSessions.ContainsKey(package.MessageAPI) == false)
            {
                // BREAK here blocks the post entirely: no session is added, no request starts and
                // Post returns false.
                if (HttpResponser != null && HttpResponser.OnNotifyBeforePost(package) == IHttpResponser.HttpResponseResult.BREAK)
                {    //如果break就不添加session了
                    
                }
                else
                {
                    HttpSession session = new HttpSession();
                    session.OnResponseFailed = onResponseFailed;
                    session.OnResponseSuccessed = onResponseSuccessed;
                    session.SessionName = package.MessageAPI;
                    HttpSessions.Add(session.SessionName, session);
                    StartCoroutine(WWWRequest(package, session));
                    return true;
                }
            }
            return false;
        }
        
        IEnumerator WWWRequest(HttpSendPackage sendPackage, HttpSession postedSession)
        {
            WWW www = null;
            try
            {
                // Delays the request until the next fixed update after the post.
                yield return new WaitForFixedUpdate();
                if (DataConvertor == null)
                {
                    Debug.LogError("请在HttpManager中配置一个数据转化器");
                }
                www = new WWW(HTTP_HOST_IP + sendPackage.MessageAPI, DataConvertor.ConvertSendNetDataToBytes(sendPackage, HTTPHeader), HTTPHeader);
                yield return www;

                string netMsg = sendPackage.MessageAPI;
                // The session is looked up again because it may have been killed, or replaced by a later
                // post to the same API, while waiting.
                HttpSession session = HttpSessions.ContainsKey(netMsg) && HttpSessions[netMsg] == postedSession ? postedSession : null;

                if (www.error != null)//有错误
                {
                    // BREAK from the responser suppresses only the caller's callback; the finally
                    // block still removes the session.
                    if (HttpResponser != null && HttpResponser.OnNotifyResponseFailed(www.error) == IHttpResponser.HttpResponseResult.BREAK)
                    {
                        //如果Responser返回值是Break，就不调用回调
                    }
                    else
                    {
                        if (session != null && session.OnResponseFailed != null)
                        {
                            session.OnResponseFailed(www.error);
                        }
                    }
                }
                else
                {
                    HttpRevPackage revPackage = null;

                    // The convertor receives the package object named by RelevantRevPackage
                    // together with the reply text and headers, and returns the package that is
                    // passed on.
                    revPackage = DataConvertor.FillRevNetData(sendPackage.RelevantRevPackage, www.text, www.responseHeaders);

                    if (HttpResponser != null && HttpResponser.OnNotifyResponseSucceed(revPackage) == IHttpResponser.HttpResponseResult.BREAK)
                    {

                    }
                    else
                    {
                        if (session != null && session.OnResponseSuccessed != null)
                        {
                            session.OnResponseSuccessed(revPackage);
                        }
                    }

                }
            }
            finally
            {
                // The session, while still this post's own, is removed whether the request failed, succeeded or
                // threw in the convertor or a callback, freeing the API key for the next post; the request is released.
                if (www != null)
                {
                    www.Dispose();
                }
                HttpSession current;
                if (HttpSessions.TryGetValue(sendPackage.MessageAPI, out current) && current == postedSession)
                {
                    HttpSessions.Remove(sendPackage.MessageAPI);
                }
            }
        }
    }

    /// <summary>
    /// Holds one post's callbacks; SessionName equals the API key that the session is stored under.
    /// </summary>
    public class HttpSession
    {
        public delegate void EventResponseSuccessed(HttpRevPackage revPackge);
        public delegate void EventResponseFailed(string error);
        /// <summary>
        /// 成功回调
        /// </summary>
        public EventResponseSuccessed OnResponseSuccessed;
        /// <summary>
        /// 失败回调
        /// </summary>
        public EventResponseFailed OnResponseFailed;
        /// <summary>
        /// API名
        /// </summary>
        public string SessionName = string.Empty;
    }

    /// <summary>
    /// A global hook consulted before every post and on every reply: BREAK stops the post, or skips
    /// the caller's callback for that reply. Its Awake keeps the object across scene loads, since
    /// SetResponser creates it on a bare GameObject.
    /// </summary>
    public abstract class IHttpResponser : MonoBehaviour
    {
        public enum HttpResponseResult
        {
            BREAK,
            CONTINUE
        }
        public abstract HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage);
        public abstract HttpResponseResult OnNotifyResponseSucceed(HttpRevPackage revPackage);
        public abstract HttpResponseResult OnNotifyResponseFailed(string e);

        protected virtual void Awake()
        {
            gameObject.name = "_torvilor_http_responser";
            gameObject.hideFlags = HideFlags.NotEditable;
            DontDestroyOnLoad(gameObject);
        }
        // Use this for initialization
        protected virtual void Start()
        {

        }

        // Update is called once per frame
        protected virtual void Update()
        {

        }

        protected virtual void OnDestroy()
        {
        }
    }

}
