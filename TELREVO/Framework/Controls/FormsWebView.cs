/*
 * Defines a web view control and the error record it reports. Its action methods only raise .NET
 * events, so nothing happens unless a handler is attached. The Handle* methods run the other way:
 * they take incoming calls and forward them to the registered script callbacks, the progress
 * callback, or the load and error events. Script callbacks live in a dictionary keyed by name, and
 * the script-call path reads from it.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Framework.WebView;

namespace Framework.Controls
{
    /// <summary>
    /// 网页导航出错信息
    /// </summary>
    public class WebNavigationError
    {
        public int Code { get; set; }
        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// 混合应用的网页控件：控件保存状态并发出请求，由平台渲染器执行，渲染器再通过 Handle* 方法回报
    /// </summary>
    public class FormsWebView : Xamarin.Forms.View
    {
        /// <summary>
        /// Uri is a bindable property, so it can be data-bound and raises change notifications;
        /// ContentType below is a plain property and notifies no one.
        /// </summary>
        public static readonly BindableProperty UriProperty = BindableProperty.Create(nameof(Uri), typeof(string), typeof(FormsWebView));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public WebViewContentType ContentType { get; set; }

        /// <summary>
        /// Uses the default string comparer, so callback names are case-sensitive: "Pay" and "pay"
        /// are separate entries.
        /// </summary>
        private readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();
        /// <summary>
        /// Only one progress callback is held; setting another replaces it.
        /// </summary>
        private Action<double> progressCallback;

        /// <summary>
        /// 网页加载完成，参数为当前地址
        /// </summary>
        public event Action<string> loadUrlAction;

        public event Action<WebNavigationError> NavigationErrored;

        /// <summary>
        /// 渲染器执行的请求
        /// </summary>
        public event Action<string> InjectJavascriptRequested;
        public event Action ReloadRequested;
        public event Action GoBackRequested;
        public event Action ClearCacheRequested;

        /// <summary>
        /// 注册网页可调用的方法，网页以 name(data) 调用
        /// </summary>
        public void RegisterCallback(string name, Action<string> callback)
        {
            // Assigning through the indexer instead of Add means registering an existing name
            // replaces its callback rather than throwing.
            callbacks[name] = callback;
        }

        /// <summary>
        /// 加载进度回调，进度为 0 到 1
        /// </summary>
        public void ProgessCallBack(Action<double> callback)
        {
            progressCallback = callback;
        }

        public void InjectJavascript(string script)
        {
            // With no subscriber the null-conditional call does nothing, so the script is dropped
            // without any error.
            InjectJavascriptRequested?.Invoke(script);
        }

        public void WebReload()
        {
            ReloadRequested?.Invoke();
        }

        public void WebGoBack()
        {
            GoBackRequested?.Invoke();
        }

        public void WebClearCache()
        {
            ClearCacheRequested?.Invoke();
        }

        /// <summary>
        /// 渲染器转交网页的调用；没有注册该名字时返回 false
        /// </summary>
        public bool HandleScriptCall(string name, string data)
        {
            // An unknown name returns false without invoking anything; a null name makes
            // TryGetValue throw ArgumentNullException.
            if (!callbacks.TryGetValue(name, out Action<string> callback))
                return false;
            // The callback runs synchronously on the caller's thread; if it throws, the exception
            // leaves this method before true is returned.
            callback(data);
            return true;
        }

        public void HandleProgress(double progress)
        {
            progressCallback?.Invoke(progress);
        }

        public void HandleLoaded(string url)
        {
            loadUrlAction?.Invoke(url);
        }

        public void HandleNavigationError(int code, string errorInfo)
        {
            // A fresh error object is built on every call and passed to all subscribers.
            NavigationErrored?.Invoke(new WebNavigationError { Code = code, ErrorInfo = errorInfo });
        }
    }
}
