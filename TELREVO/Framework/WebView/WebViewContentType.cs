namespace Framework.WebView
{
    /// <summary>
    /// 网页内容来源
    /// </summary>
    public enum WebViewContentType
    {
        Internet
    }
}
