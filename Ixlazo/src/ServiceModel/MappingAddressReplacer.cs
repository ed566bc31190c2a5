using System;
using Ixlazo.Properties;


namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// 指定されたURIへマッピングした新しいURIを生成するクラスです。
    /// </summary>
    public class MappingAddressReplacer : IAddressReplacer
    {
        /// <summary>
        /// マッピング元のアドレスを取得または設定します。
        /// </summary>
        public Uri FromUri { get; set; }

        /// <summary>
        /// マッピング先のアドレスを取得または設定します。
        /// </summary>
        public Uri ToUri { get; set; }

        /// <summary>
        /// 優先度を取得または設定します。
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 指定されたアドレスがマッピング可能か判定します。
        /// </summary>
        /// <param name="address">判定対象のアドレスです。</param>
        /// <returns>判定結果です。</returns>
        public bool CanReplace( Uri address )
        {
            // A misconfiguration throws here rather than making CanReplace answer false.
            CheckProperties();

            // The match is an ordinal, case-sensitive prefix test on the absolute form, and a null
            // address simply cannot be mapped.
            return address != null && address.AbsoluteUri.StartsWith( FromUri.AbsoluteUri, StringComparison.Ordinal );
        }
        /// <summary>
        /// 指定されたアドレスをマッピングした新しいアドレスを生成します。
        /// </summary>
        /// <param name="address">マッピング元のアドレスです。</param>
        /// <returns>マッピングした新しいURIです。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// マッピングできないアドレスを指定した場合。
        /// </exception>
        public Uri Replace( Uri address )
        {
            ArgumentChecker.CheckNotNull( "address", address );

            if ( !CanReplace( address ) )
            {
                // マッピングできないアドレスを指定した場合、例外をスローします。
                throw new InvalidOperationException( MessageResources.ErrorServiceModelCannotReplaceUri
                                                                   .GetMessage( address, FromUri, ToUri ) );
            }

            // Because the address starts with FromUri, the relative URI is just the remaining
            // tail, such as s/t, which is then resolved against ToUri.
            Uri relativeUri = FromUri.MakeRelativeUri( address );
            return new Uri( ToUri, relativeUri );
        }


        /// <summary>
        /// プロパティがセットされている確認します。
        /// </summary>
        protected void CheckProperties()
        {
            if ( FromUri == null )
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorInvalidPropertyNull.GetMessage( GetType(), "FromUri" ) );
            }
            if ( !FromUri.AbsoluteUri.EndsWith( "/", StringComparison.Ordinal ) )
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelInvalidReplacingBaseUriFormat
                                    .GetMessage( GetType(), "FromUri", typeof ( Uri ) ) );
            }
            if ( ToUri == null )
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorInvalidPropertyNull.GetMessage( GetType(), "ToUri" ) );
            }
            if ( !ToUri.AbsoluteUri.EndsWith( "/", StringComparison.Ordinal ) )
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorServiceModelInvalidReplacingBaseUriFormat
                                    .GetMessage( GetType(), "ToUri", typeof ( Uri ) ) );
            }
        }
    }
}
