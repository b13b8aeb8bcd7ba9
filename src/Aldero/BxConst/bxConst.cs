/*
 * Holds shared string constants: the field names the statistics code uses, and a database password
 * in class Db.
 */
namespace Aldero.BxConst
{
    //统计用到的字段
    public static class FieldNameConst
    {
       public const string gz_ylj="gz_ylj";
       public const string gz_ybj="gz_ybj";
       public const string gz_syj="gz_syj";
       public const string gz_sds="gz_sds";
    }

    public static class Db
    {
        //数据库密码
        public const string dbPassWord = "DB_PASSWORD_PLACEHOLDER";
    }
}
