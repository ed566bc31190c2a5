using System;
using System.Text;
using Microsoft.Practices.Unity;

namespace Ixlazo.Unity {
    /// <summary>
    /// Unity のインスタンス情報と、インスタンスを含む <see cref="IUnityContainer" /> を保持する
    /// クラスです。
    /// </summary>
    public class UnityContainerInstanceInfo {

        /// <summary>
        /// インスタンスを含む Unity コンテナを取得します。
        /// </summary>
        public IUnityContainer Container {
            get;
            private set;
        }

        /// <summary>
        /// インスタンスの型を取得します。
        /// </summary>
        public Type InstanceType {
            get;
            private set;
        }

        /// <summary>
        /// インスタンスを一意に識別する名前を取得します。
        /// </summary>
        public string InstanceName {
            get;
            private set;
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public Object Value {
            // The value is resolved anew on each read, so the lifetime manager decides whether the
            // same instance comes back.
            get { return this.Container.Resolve(this.InstanceType, this.InstanceName); }
        }

        /// <summary>
        /// インスタンスを含むコンテナの名前を取得します。
        /// </summary>
        public string ContainerName {
            // The name is looked up on each access rather than stored.
            get { return UnityContainerUtility.GetContainerName(this.Container); }
        }

        /// <summary>
        /// <see cref="UnityContainerInstanceInfo"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="container">インスタンスを含む Unity コンテナ。</param>
        /// <param name="instanceType">インスタンスの型。</param>
        /// <param name="instanceName">インスタンスを識別する名前。</param>
        public UnityContainerInstanceInfo(IUnityContainer container, Type instanceType, string instanceName) {
            this.Container = container;
            this.InstanceType = instanceType;
            this.InstanceName = instanceName;
        }

        /// <summary>
        /// インスタンス情報を表す文字列を返します。
        /// </summary>
        /// <returns>インスタンス情報を表す文字列。</returns>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            // The output looks like "InstanceType=[T], InstanceName=[n], ContainerName=[c]", and
            // null names print as empty brackets.
            builder.AppendFormat("InstanceType=[{0}]", this.InstanceType);
            builder.AppendFormat(", InstanceName=[{0}]", this.InstanceName);
            builder.AppendFormat(", ContainerName=[{0}]", this.ContainerName);
            return builder.ToString();
        }
    }
}
