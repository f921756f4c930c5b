namespace Framework.Services
{
    /// <summary>
    /// 本地存储
    /// </summary>
    public interface IStorageService
    {
        bool Contains(string key);

        /// <summary>
        /// 读取；没有保存过时返回默认值
        /// </summary>
        T Get<T>(string key);

        void Save<T>(string key, T value);
    }
}
