using System;
using TELREVO.Enum;

namespace TELREVO.Model
{
    /// <summary>
    /// 录音词
    /// </summary>
   public class JSRecord:JSDefaultModel<Record>
    {
       
    }
    /// <summary>
    /// One recording. ParentId and ReplyUser identify the comment and user being replied to.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// 录音类型
        /// </summary>
        public RecordType Type { get; set; }
        /// <summary>
        /// Location of the recording. IsUpLoad says whether it still needs uploading.
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 是否需要上传
        /// </summary>
        public bool IsUpLoad { get; set; }
        /// <summary>
        /// 父Id,评论的Id
        /// </summary>
        /// <value>The parent identifier.</value>
        public string ParentId { get; set; }
        /// <summary>
        /// 回复用户
        /// </summary>
        /// <value>The reply user.</value>
        public string ReplyUser { get; set; }
    }
}
