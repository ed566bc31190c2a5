using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// コンテナに登録された <see cref="IAddressReplacer"/> を使用してアドレスを置き換えるクラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="IAddressReplacer.Order"/> の小さい順に調べ、最初に置換え可能と判定した
    /// <see cref="IAddressReplacer"/> で置き換えます。置換え可能なものがなければ元のアドレスを返します。
    /// </remarks>
    public class AddressReplaceManager : IAddressReplaceManager
    {
        /// <summary>
        /// <see cref="IAddressReplacer"/> を取得する Unity コンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 指定されたアドレスを置き換えます。
        /// </summary>
        /// <param name="address">置き換えるアドレス。</param>
        /// <returns>置き換えたアドレス。置換え設定がない場合は <paramref name="address"/>。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="address"/>が<c>null</c>です。</exception>
        public Uri Replace(Uri address)
        {
            ArgumentChecker.CheckNotNull("address", address);

            var replacers = new List<IAddressReplacer>();
            foreach (string name in UnityContainerUtility.GetAllKeys(this.Container, typeof(IAddressReplacer)))
            {
                replacers.Add(UnityContainerUtility.Resolve<IAddressReplacer>(this.Container, name));
            }
            replacers.Sort((x, y) => x.Order.CompareTo(y.Order));

            foreach (var replacer in replacers)
            {
                if (replacer.CanReplace(address))
                {
                    return replacer.Replace(address);
                }
            }
            return address;
        }
    }
}
