using Microsoft.Practices.ObjectBuilder2;

namespace Ixlazo.Unity
{
    /// <summary>
    /// オブジェクトの生成前に、生成する型の属性に従ってインターセプターを設定するビルド戦略です。
    /// </summary>
    /// <remarks>
    /// コンテナに登録されていない型を生成する場合にも、<see cref="SetInterceptorAttribute"/> と
    /// <see cref="SetDefaultInterceptorAttribute"/> を反映します。
    /// </remarks>
    public class SetInterceptorBuilderStrategy : BuilderStrategy
    {
        /// <summary>
        /// インターセプターを設定するコンテナ拡張。
        /// </summary>
        private readonly SetInterceptorExtension _owner;

        /// <summary>
        /// <see cref="SetInterceptorBuilderStrategy"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="owner">インターセプターを設定するコンテナ拡張。</param>
        public SetInterceptorBuilderStrategy(SetInterceptorExtension owner)
        {
            ArgumentChecker.CheckNotNull("owner", owner);
            _owner = owner;
        }

        /// <summary>
        /// 生成する型にインターセプターを設定します。
        /// </summary>
        /// <param name="context">ビルドコンテキスト。</param>
        public override void PreBuildUp(IBuilderContext context)
        {
            _owner.SetInterceptors(context.BuildKey.Type);
        }
    }
}
