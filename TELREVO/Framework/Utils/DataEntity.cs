/*
 * A generic wrapper that holds one value in its Data property; the value is set at construction
 * and can be changed later.
 */
namespace Framework.Utils
{
    /// <summary>
    /// 上传时包一层的数据
    /// </summary>
    public class DataEntity<T>
    {
        public DataEntity(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}
