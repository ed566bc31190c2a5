using System;
using Microsoft.Practices.Unity;
using Ixlazo.Collections;
using Ixlazo.Unity;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// Plain Old CLR Object（POCO）でビジネスロジックを実装した場合に、
    /// ビジネスロジックのインスタンスを取得する機能を持つ、
    /// <see cref="IBizLogicInfoManager"/> の実装クラスです。
    /// </summary>
    public class PocoBizLogicInfoManager : BizLogicInfoManagerBase
    {
        /// <summary>
        /// Unity コンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// ビジネスロジック型のフィルタリングを行う <see cref="IBizLogicTypeFilter"/> オブジェクトを取得または設定します。
        /// </summary>
        [Dependency("ClientBizLogic")]
        public override IBizLogicTypeFilter BizLogicTypeFilter { get; set; }

        /// <summary>
        /// ビジネスコンポーネントを取得します。
        /// </summary>
        /// <typeparam name="TBizLogic">ビジネスロジックの型。</typeparam>
        /// <param name="bizLogicName">ビジネスロジック名。</param>
        /// <returns>ビジネスロジック。</returns>
        public override TBizLogic GetBizLogic<TBizLogic>(string bizLogicName)
        {
            // Resolves by name from the container, with no check for a null name.
            return UnityContainerUtility.Resolve<TBizLogic>(this.Container, bizLogicName);
        }

        /// <summary>
        /// ビジネスコンポーネントを取得します。
        /// </summary>
        /// <param name="info">ビジネスコンポーネントの情報。</param>
        /// <returns>ビジネスコンポーネント。</returns>
        public override object GetBizLogic(BizLogicInfo info)
        {
            ArgumentChecker.CheckNotNull("info", info);
            ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);
            // A null name is allowed here; only the type must be set.
            return UnityContainerUtility.Resolve(this.Container, info.BizLogicType, info.BizLogicName);
        }

        /// <summary>
        /// 指定したビジネスロジックが登録されている構成名を装飾情報から取得します。
        /// </summary>
        /// <param name="type">ビジネスロジックの型。</param>
        /// <returns>構成名の配列。</returns>
        public override string[] GetCandidateBizLogicNames(Type type)
        {
            // Candidate names are the keys registered in the container for this type.
            return UnityContainerUtility.GetAllKeys(this.Container, type).ToArray();
        }

        /// <summary>
        /// 指定したビジネスロジックの情報がビジネスロジック管理クラスでサポートされているかを判定します。
        /// </summary>
        /// <param name="type">ビジネスロジックの型。</param>
        /// <param name="bizLogicName">ビジネスロジックの設定名。</param>
        /// <returns>サポートされている場合は true、それ以外は false。</returns>
        public override bool IsSupportedBizLogic(Type type, string bizLogicName)
        {
            // Support means the container can resolve the type under this name.
            return UnityContainerUtility.CanResolve(this.Container, type, bizLogicName);
        }
    }
}
