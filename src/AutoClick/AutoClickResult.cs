/*
 * Result and status codes for activation, click checks and batch runs. The eLastCondition values
 * are distinct bits (1, 2, 4 and 8), so they can be combined with bitwise OR.
 */
namespace AutoClick
{
    public enum eAutoClickResult
    {
        Success = 0,
        ProcessError,
        ColorError,
        EtcError,
    }

    public enum eActiveError
    {
        OK = 0,
        NoProcess,
        FailActive,
    }

    public enum eBatStutas
    {
        None,
        Execute,//実行中
        Complete,//実行完了（終了あり）
        WaitTimer,//待ち時間
        Finish,//明示的には、終わりを示さない
    }

    public enum eLastCondition
    {
        None = 0x00,
        Execute = 0x01,
        NoExecute = 0x02,
        Success = 0x04,
        Fail = 0x08,
    }


}
