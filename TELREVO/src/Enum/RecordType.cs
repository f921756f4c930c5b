/*
 * Numbers the recording actions 1 to 3; a default 0 is not a member.
 */
namespace TELREVO.Enum
{
    /// <summary>
    /// 录音操作
    /// </summary>
    public enum RecordType
    {
        Start = 1,
        Stop = 2,
        UpLoad = 3
    }
}
