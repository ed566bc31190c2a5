using System;
using System.Reflection;

namespace Ixlazo.BizLogic
{
    /// <summary>
    ///  提供管理和查詢產品邏輯資訊的能力。
    /// </summary>
    public interface IBizLogicInfoManager
    {
        /// <summary>
        ///  取得指定名稱的業務元件的實際對象。
        /// </summary>
        /// <typeparam name="TBizLogic">要取得的產品 邏輯（業務元件）對象的類型。</typeparam>
        /// <param name="bizLogicName">商品對應業務元件的型號容器中已登記的名稱。</param>
        /// <returns>商品對應業務元件的實際對象。</returns>
        /// <exception cref="T:System.InvalidCastException">
        ///  無法將取得的對象轉換為 <typeparamref name="TBizLogic"/>。
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <para><paramref name="bizLogicName"/> 為 <see langword="null" />。</para>
        /// </exception>
        TBizLogic GetBizLogic<TBizLogic>(string bizLogicName);

        /// <summary>
        ///  取得指定中的 <see cref="T:System.Object"/> 的實體 <see cref="BizLogicInfo.BizLogic"/>。
        /// </summary>
        /// <param name="info">產品邏輯的檔案。</param>
        /// <returns>產品邏輯對象中的實際對象 <paramref name="info"/>。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="info"/> 為 <see langword="null" />。
        /// </exception>
        object GetBizLogic(BizLogicInfo info);

        /// <summary>
        ///  取得指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 中 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/> 中指定的 <see cref="T:System.Reflection.MethodInfo"/> 對象。
        /// </summary>
        /// <param name="info">產品邏輯的檔案。您要獲取的方法陳述的訊息有以下屬性。
        ///  <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/></para>
        ///  <para>- <see cref="BizLogicInfo.MethodName"/></para>
        /// </param>
        /// <returns>業務邏輯對象中指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/> 的 <see cref="T:System.Reflection.MethodInfo"/> 對象。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="info"/> 為 <see langword="null" />。
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        ///  <paramref name="info"/> 沒有指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 和
        ///  <see cref="BizLogicInfo.MethodName"/>。
        /// </exception>
        MethodInfo GetBizLogicMethod(BizLogicInfo info);

        /// <summary>
        ///  回傳指定 <see cref="T:System.Type" />的 <see cref="BizLogicInfo.BizLogic"/> 中指定的方法的引數列表。
        /// </summary>
        /// <param name="info">商品邏輯的檔案。 您要取得方式的類型是一個方法能夠使用以下屬性。
        /// <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/></para>
        /// <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/></para>
        /// </param>
        /// <returns>指定為 <see cref="BizLogicInfo.BizLogic"/><see cref="BizLogicInfo.MethodName"/>的引數型別陣列。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="info"/>為<see langword="null" />。
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        ///  <paramref name="info"/> 沒有指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 和 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/>。
        /// </exception>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicNotFoundException">
        ///  指定的 <paramref name="info"/> <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 與 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/> 符合的方法在業務邏輯型號 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 不存在。
        /// </exception>
        Type[] GetInputDataTypes(BizLogicInfo info);

        /// <summary>
        ///  回傳您指定的 <see cref="BizLogicInfo"/> 指定為 <see cref="BizLogicInfo.BizLogic"/><see cref="BizLogicInfo.MethodName"/> 的方法的型別。
        /// </summary>
        /// <param name="info">產品邏輯的檔案。您要獲取的方法陳述的訊息有以下屬性。
        ///  <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/></para>
        ///  <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/></para>
        /// </param>
        /// <returns>指定指定為 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 和 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/> 的方法的型別。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="info"/>為<see langword="null" />。
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        ///  <paramref name="info"/> 沒有指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 和 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/>。
        /// </exception>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicNotFoundException">
        ///  指定的 <paramref name="info"/> <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 與 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/> 符合的方法在業務邏輯型號 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 不存在。
        /// </exception>
        Type GetOutputDataType(BizLogicInfo info);

        /// <summary>
        /// <para>建構適合指定 <see cref="BizLogicInfo"/> 指定 <see cref="BizLogicInfo.BizLogic"/> 和 <see cref="BizLogicInfo.MethodName"/> 的方法的引數清單。</para>
        /// <para>方法有多個重載時，若有適合輸入資料的方法，就會取得參數。如果沒有適合輸入資料的方法，或者有兩個以上符合該方法的情況，就會出現一個例外。</para>
        /// </summary>
        /// <param name="info">產品邏輯的檔案。 您要取得引數之方法的商品邏輯模具及方法名稱必須被指定。
        /// <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/></para>
        /// <para>- <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/></para>
        /// </param>
        /// <param name="input">輸入的資料（與方法的引數相對應）。</param>
        /// <returns>指定為 <see cref="BizLogicInfo.BizLogic"/><see cref="BizLogicInfo.MethodName"/>的方法的參數。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <para><paramref name="info"/>為<see langword="null" />。</para>
        ///  <para>- 或 -</para>
        ///  <para><paramref name="input"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException">
        ///  <paramref name="info"/> 沒有指定 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.BizLogic"/> 和 <see cref="P:Ixlazo.BizLogic.BizLogicInfo.MethodName"/>。
        /// </exception>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicMethodNotSingleException">
        ///  指定的 BizLogic 和 MethodName 中有多個相符的方法，無法取得單一方法，故無法取得方法的引數。
        /// </exception>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicInputNotConvertableException">
        ///  使用指定的 Input 時，方法的任何參數都無法取得。
        /// </exception>
        object[] BuildArguments(BizLogicInfo info, object input);

        /// <summary>
        /// 取得指定 <see cref="T:System.Type"/> 所包含的產品邏輯名稱的候補。
        /// </summary>
        /// <param name="type">要取得商品邏輯名稱候補的類型。</param>
        /// <returns>商品邏輯名稱候補的陣列。</returns>
        string[] GetCandidateBizLogicNames(Type type);

        /// <summary>
        /// 取得指定指定的 <see cref="T:System.Type"/> 的方法名稱候補。
        /// </summary>
        /// <param name="type">要取得方法名稱候補的類型。</param>
        /// <returns>以類型 <paramref name="type"/> 作為候補的方法名稱候補。如果沒有適合的方法名稱，則會回傳一個長度為 0 的陣列。</returns>
        string[] GetCandidateBizLogicMethodNames(Type type);

        /// <summary>
        /// <para>確認指定的 <see cref="T:System.Type"/> 是否包含了產品邏輯的資訊。</para>
        /// </summary>
        /// <param name="type">檢查是否包含產品邏輯資訊的類型。</param>
        /// <returns>組成指定的類型 <paramref name="type"/> <see langword="true" />。</returns>
        bool IsSupportedBizLogicType(Type type);

        /// <summary>
        /// 檢查指定的組件中，指定的 <see cref="T:System.Type"/> 是否包含了要指定的商品邏輯名稱。
        /// </summary>
        /// <param name="type">要檢查的類型是否包含要指定的產品邏輯名稱。</param>
        /// <param name="bizLogicName">要檢查的名稱。</param>
        /// <returns>組成指定的 <paramref name="type"/> 確認 <paramref name="bizLogicName"/> 指定的名稱的 <see langword="true" />。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <para><paramref name="type"/>為<see langword="null" />。</para>
        ///  <para>- 或 -</para>
        ///  <para><paramref name="bizLogicName"/>為<see langword="null" />。</para>
        /// </exception>
        bool IsSupportedBizLogic(Type type, string bizLogicName);

        /// <summary>
        /// 檢查指定的 <see cref="T:System.Type"/> 中是否包含指定名稱的產品邏輯型號 指定的方法。
        /// </summary>
        /// <param name="type">要確認的方式是否指定。</param>
        /// <param name="bizLogicName">產品邏輯的型號。所標記的名稱將檢查。</param>
        /// <param name="methodName">要檢查的方法名稱。</param>
        /// <returns>組成 <see langword="true"/> 指定 <paramref name="type"/>。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <para><paramref name="type"/>為<see langword="null" />。</para>
        ///  <para>- 或 -</para>
        ///  <para><paramref name="bizLogicName"/>為<see langword="null" />。</para>
        ///  <para>- 或 -</para>
        ///  <para><paramref name="methodName"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicNotFoundException">
        ///  指定的 <paramref name="type"/> 中沒有指定的業務邏輯名稱。
        /// </exception>
        bool IsSupportedBizLogicMethod(Type type, string bizLogicName, string methodName);
    }
}
