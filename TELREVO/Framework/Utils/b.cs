namespace Framework.Utils
{
    /// <summary>
    /// 上传时包一层的数据
    /// </summary>
    public class b<T>
    {
        public b(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
