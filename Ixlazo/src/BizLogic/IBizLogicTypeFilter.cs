using System;

namespace Ixlazo.BizLogic
{
    /// <summary>
    ///  提供用於確定指定類型是否包含產品邏輯或類別成員資訊的能力。
    /// </summary>
    public interface IBizLogicTypeFilter
    {
        /// <summary>
        ///  確定指定類型<paramref name="type"/> 是否包含產品邏輯信息。
        /// </summary>
        /// <param name="type">要檢查的類型。</param>
        /// <returns>如果指定型別 <paramref name="type"/> 包含產品邏輯資訊，則返回 <see langword="true" />，否則返回 <see langword="false" />。</returns>
        bool IsSupportedBizLogicType(Type type);
    }
}
