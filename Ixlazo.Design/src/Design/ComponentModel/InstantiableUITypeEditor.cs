using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Ixlazo.Design.ComponentModel
{
    /// <summary>
    /// プロパティの値が未設定(null)の場合に、プロパティの型のインスタンスを生成するエディタです。
    /// </summary>
    /// <remarks>
    /// <see cref="Ixlazo.ComponentModel.InstantiableConverter"/> と組み合わせて利用します。
    /// 生成したインスタンスはプロパティグリッドで展開して編集し、コンバータによりコンストラクタ呼び出しとして保存されます。
    /// </remarks>
    public class InstantiableUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// 値が未設定の場合、プロパティの型(最新ビルドのもの)のインスタンスを生成して返します。
        /// 設定済みの場合は、その値をそのまま返します。
        /// </summary>
        /// <param name="context">編集対象プロパティのコンテキスト。</param>
        /// <param name="provider">サービスプロバイダ。</param>
        /// <param name="value">現在の値。</param>
        /// <returns>編集後の値。</returns>
        [PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            if( value != null )
            {
                return value;
            }

            // The type is taken from the latest build, because the designer may hold several
            // loaded builds of the project's assemblies.
            Type propertyType = DesignTimeReflectionUtility.GetTypeForLatestBuild( context.PropertyDescriptor.PropertyType );
            // The grid sets the returned instance on the component, which records the change.
            return Activator.CreateInstance( propertyType );
        }

        /// <summary>
        /// 編集スタイルを返します。インスタンスを生成するボタンを表示するため、常にモーダルです。
        /// </summary>
        /// <param name="context">編集対象プロパティのコンテキスト。</param>
        /// <returns><see cref="UITypeEditorEditStyle.Modal"/>。</returns>
        [PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
