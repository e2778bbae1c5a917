using System.Data.SqlClient;


namespace BRABENOR.Sms.DBUtility
{
    //数据库引擎
    public enum EffentNextType
    {
        //无条件承接
        None,
        //仅当前面SQL语句影响行数大于0才会继续执行
        WhenHaveContine,
        //仅当前面SQL语句影响行数等于0才会继续执行
        WhenNoHaveContine,
        //必须当前面SQL语句影响行数等于指定的Num行，否则抛出异常。
        ExcuteEffectRows,
        //必须当前面SQL语句返回影响多少行，否则抛出异常。
        SolicitationEvent
    }
}
