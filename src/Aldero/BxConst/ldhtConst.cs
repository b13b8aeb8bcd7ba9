namespace Aldero.BxConst
{
    /// <summary>
    /// 劳动合同状态（ldhtList.htzt），zzht及以后为已终止
    /// </summary>
    public enum ldhtState { zc = 1, dytzs = 2, gl = 3, zzht = 4 };

    /// <summary>
    /// 劳动合同类别（ldhtList.htlb）：固定期限、无固定期限
    /// </summary>
    public enum ldhtLb { dqht = 1, wxq = 2 };
}
