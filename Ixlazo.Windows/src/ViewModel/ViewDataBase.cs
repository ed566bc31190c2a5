namespace Ixlazo.Windows.ViewModel
{
    /// <summary>
    /// 画面に表示するデータ (ビューデータ) の基底クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスの派生クラスは、ビジネスロジックの探索の対象外になります。
    /// </remarks>
    public abstract class ViewDataBase
    {
    }
}
