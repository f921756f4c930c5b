/*
 * Generic envelope holding a message, a typed payload and a Code that starts at 0.
 */
namespace TELREVO.Model
{
    public class BaseModel<T> 
    {
        public string Message { get; set; }
        public T Data { get; set; }
        public int Code = 0;
    }
}
