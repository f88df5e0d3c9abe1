namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// 引数と戻り値のない通知用デリゲート
    /// </summary>
    public delegate void Notify();
}
