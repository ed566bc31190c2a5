using System.CodeDom.Compiler;
using System.Diagnostics;
using Ixlazo.Text;

namespace Ixlazo.Properties
{
    #region 型定義
    /// <summary>
    /// メッセージリソースにアクセスするためのクラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// このクラスは、Ixlazo Message Resource Builder Extensionによって自動生成されています。
    /// </para>
    /// </remarks>
    [DebuggerNonUserCode]
    [GeneratedCode("Terasolna.Tools.MessageResourcesBuilder", "2.0.0.0")] // ReSharper disable InconsistentNaming
    public class MessageResources
    {
        #region フィールド
        /// <summary>
        /// <see cref="Ixlazo.Text.MessageResourceManager"/> クラスのインスタンスです。
        /// </summary>
        private static MessageResourceManager _manager =
            new MessageResourceManager(typeof (Properties.Resources));
        #endregion

        #region プロパティ
        /// <summary>
        /// <see cref="Ixlazo.Text.MessageResourceManager"/>クラスのインスタンスを取得します。
        /// </summary>
        public static MessageResourceManager Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// メッセージID : InfoExceptionHandlingUseDefaultExceptionHandlerに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 関数'{0}'で例外を補足しました。Ixlazo.Data.SqlExceptionHandlerExtensionで設定された標準の例外ハンドラを使用します。例外情報 = {1}
        /// </para>
        /// </remarks>
        public static MessageResource InfoExceptionHandlingUseDefaultExceptionHandler
        {
            get { return _manager.GetMessageResource("InfoExceptionHandlingUseDefaultExceptionHandler"); }
        }

        /// <summary>
        /// メッセージID : InfoInitializationUseDefaultInitializerに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}.{1}の初期化ハンドラが見つからなかったため、Ixlazo.Initialization.DefaultInitializerを利用します。
        /// </para>
        /// </remarks>
        public static MessageResource InfoInitializationUseDefaultInitializer
        {
            get { return _manager.GetMessageResource("InfoInitializationUseDefaultInitializer"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidArgumentEmptyStringに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 引数'{0}'は空文字列にできません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidArgumentEmptyString
        {
            get { return _manager.GetMessageResource("ErrorInvalidArgumentEmptyString"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityInstantiationFailedByExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
       /// メッセージ内容 : Unity構成ファイルからConfigSource = "{0}"のSectionExtensionInfo = {1}の設定でインスタンスをインスタンス化できません。拡張機能の設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityInstantiationFailedByExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorUnityInstantiationFailedByExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityInstantiationFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
         /// メッセージ内容 : Unity構成ファイルからConfigSource = "{0}"のSectionExtensionInfo = {1}の設定でインスタンスをインスタンス化できません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityInstantiationFailed
        {
            get { return _manager.GetMessageResource("ErrorUnityInstantiationFailed"); }
        }

        /// <summary>
        /// メッセージID : InfoIxlazoFrameworkExitに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Ixlazoアプリケーションフレームワークが終了しました。
        /// </para>
        /// </remarks>
        public static MessageResource InfoIxlazoFrameworkExit
        {
            get { return _manager.GetMessageResource("InfoIxlazoFrameworkExit"); }
        }

        /// <summary>
        /// メッセージID : InfoIxlazoFrameworkStartに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Ixlazoアプリケーションフレームワークが開始されました。
        /// </para>
        /// </remarks>
        public static MessageResource InfoIxlazoFrameworkStart
        {
            get { return _manager.GetMessageResource("InfoIxlazoFrameworkStart"); }
        }

        /// <summary>
        /// メッセージID : InfoUnitySetupExtensionに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}呼び出し
        /// </para>
        /// </remarks>
        public static MessageResource InfoUnitySetupExtension
        {
            get { return _manager.GetMessageResource("InfoUnitySetupExtension"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidPropertyNullに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}の'{1}'にnullでない値を設定する必要があります。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidPropertyNull
        {
            get { return _manager.GetMessageResource("ErrorInvalidPropertyNull"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityConfigurationNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイルに'unity'の名前を持つ構成情報が定義されていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityConfigurationNotFound
        {
            get { return _manager.GetMessageResource("ErrorUnityConfigurationNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityExtensionNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Unity構成ファイルからConfigSource = "{0}"のSectionExtensionInfo = {1}の設定でインスタンスを取得できません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityExtensionNotFound
        {
            get { return _manager.GetMessageResource("ErrorUnityExtensionNotFound"); }
        }

        /// <summary>
        /// メッセージID : InfoUnityLoadConfigurationに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Unity構成ファイル情報 別ファイル = "{0}" SectionInfo = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource InfoUnityLoadConfiguration
        {
            get { return _manager.GetMessageResource("InfoUnityLoadConfiguration"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityInvalidInterceptorTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 'Unity構成ファイルにSectionExtension = {0}の設定からSection = {1}, Source = {2}のインスタンスを取得できません。Microsoft.Practices.Unity.Interception.IInterceptorクラスが実装されていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityInvalidInterceptorType
        {
            get { return _manager.GetMessageResource("ErrorUnityInvalidInterceptorType"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingEitherArgumentResultOrErrorに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 'result'と'error'のいずれかの引数を指定する必要があります。なお、両引数にはnullを設定できません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingEitherArgumentResultOrError
        {
            get { return _manager.GetMessageResource("ErrorThreadingEitherArgumentResultOrError"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingPerCallContextAlreadyCompletedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : PerCallContextクラスの'Complete'メソッド呼出は1回だけ実行できます。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingPerCallContextAlreadyCompleted
        {
            get { return _manager.GetMessageResource("ErrorThreadingPerCallContextAlreadyCompleted"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingScopeContextAlreadySetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 現在のコンテキスト情報は既に登録されています。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingScopeContextAlreadySet
        {
            get { return _manager.GetMessageResource("ErrorThreadingScopeContextAlreadySet"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingScopeContextNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 現在のスレッドに対するIxlazo.Threading.ScopeContext情報が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingScopeContextNotFound
        {
            get { return _manager.GetMessageResource("ErrorThreadingScopeContextNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingScopeNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 現在のスレッドに対するIxlazo.Threading.Scope情報が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingScopeNotFound
        {
            get { return _manager.GetMessageResource("ErrorThreadingScopeNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorThreadingTargetDelegateNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 'target'プロパティにMethodDelegateオブジェクトを取得できないメソッドが指定されました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorThreadingTargetDelegateNotFound
        {
            get { return _manager.GetMessageResource("ErrorThreadingTargetDelegateNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorTreeModelNodeNameAlreadySetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Ixlazo.TreeModel.AbstractTreeNodeの'Name'プロパティは1回だけ更新できます。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorTreeModelNodeNameAlreadySet
        {
            get { return _manager.GetMessageResource("ErrorTreeModelNodeNameAlreadySet"); }
        }

        /// <summary>
        /// メッセージID : ErrorTreeModelNodeParentAlreadySetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Ixlazo.TreeModel.AbstractTreeNodeの'Parent'プロパティは1回だけ更新できます。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorTreeModelNodeParentAlreadySet
        {
            get { return _manager.GetMessageResource("ErrorTreeModelNodeParentAlreadySet"); }
        }

        /// <summary>
        /// メッセージID : ErrorTreeModelNotSupportedMethodByListTargetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : リスト要素に対応するTreeModelでは、{0}メソッド呼出はサポートされていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorTreeModelNotSupportedMethodByListTarget
        {
            get { return _manager.GetMessageResource("ErrorTreeModelNotSupportedMethodByListTarget"); }
        }

        /// <summary>
        /// メッセージID : ErrorTreeModelNotSupportedMethodByNotListTargetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : リスト要素に対応しないTreeModelでは、{0}メソッド呼出はサポートされていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorTreeModelNotSupportedMethodByNotListTarget
        {
            get { return _manager.GetMessageResource("ErrorTreeModelNotSupportedMethodByNotListTarget"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityInvalidApplicationContainerに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : unity='{0}'にマッチするIUnityContainer情報が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorUnityInvalidApplicationContainer
        {
            get { return _manager.GetMessageResource("ErrorUnityInvalidApplicationContainer"); }
        }

        /// <summary>
        /// メッセージID : ErrorBizLogicExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : ビジネスロジック機能拡張のインスタンス化または設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorBizLogicExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorBizLogicExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : データアクセス機能拡張のインスタンス化または設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorDataExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorSelectableValuesExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 選択肢検索機能拡張のインスタンス化または設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorSelectableValuesExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorSelectableValuesExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorServiceModelExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : Automatic WCF 拡張機能のインスタンス化または設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorServiceModelExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorServiceModelExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorInitializationAlreadyInitializedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : クラス'{0}'のObjectstaticメソッド'{1}'は既に初期化が終了しています。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInitializationAlreadyInitialized
        {
            get { return _manager.GetMessageResource("ErrorInitializationAlreadyInitialized"); }
        }

        /// <summary>
        /// メッセージID : ErrorInitializationAlreadyInitializedForBootに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : クラス'{0}'のObjectstaticメソッド'{1}'は既に初期化が終了しています。呼び出しスタックを確認し、多重起動されていないか確認してください。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInitializationAlreadyInitializedForBoot
        {
            get { return _manager.GetMessageResource("ErrorInitializationAlreadyInitializedForBoot"); }
        }

        /// <summary>
        /// メッセージID : ErrorInitializationFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : クラス'{0}'のObjectstaticメソッド'{1}'の初期化に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInitializationFailed
        {
            get { return _manager.GetMessageResource("ErrorInitializationFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidArgumentNotGreaterThanAndEqualに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : '{0}'は{1}以上の値でなければなりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidArgumentNotGreaterThanAndEqual
        {
            get { return _manager.GetMessageResource("ErrorInvalidArgumentNotGreaterThanAndEqual"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidPropertyInstantiationFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}のインスタンス化に失敗しました。Constructor情報を確認してください。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidPropertyInstantiationFailed
        {
            get { return _manager.GetMessageResource("ErrorInvalidPropertyInstantiationFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidPropertyNotSupportedTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}の'{1}'には、{0}クラスでサポートされていない型=[{2}]が設定されています。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidPropertyNotSupportedType
        {
            get { return _manager.GetMessageResource("ErrorInvalidPropertyNotSupportedType"); }
        }

        /// <summary>
        /// メッセージID : ErrorReflectionInvalidAbstractPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 引数'{0}'には、リスト要素に対応する用語が'[]'で表現された絶対プロパティパスを指定する必要があります。specifiedPropertyPath = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorReflectionInvalidAbstractPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorReflectionInvalidAbstractPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorReflectionInvalidConcretePropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 引数'{0}'には、リスト要素に対応する用語が'[数字]'で表現された絶対プロパティパスを指定する必要があります。specifiedPropertyPath = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorReflectionInvalidConcretePropertyPath
        {
            get { return _manager.GetMessageResource("ErrorReflectionInvalidConcretePropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorReflectionInvalidGenericDefinitionTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : '{0}'クラスはジェネリック型の汎用の型定義を扱っていません。ジェネリック型の汎用の型定義を指定してください。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorReflectionInvalidGenericDefinitionType
        {
            get { return _manager.GetMessageResource("ErrorReflectionInvalidGenericDefinitionType"); }
        }

        /// <summary>
        /// メッセージID : ErrorReflectionInvalidPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 引数'{0}'には、リスト要素に対応する用語が'[数字]'または'[]'で表現された絶対プロパティパスを指定する必要があります。specifiedPropertyPath = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorReflectionInvalidPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorReflectionInvalidPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorSelectableValuesInvalidBizLogicResultに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : ビジネスロジックから取得できる値の数は1件のみサポートされています。AsyncID = "{0}" AsyncKey = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorSelectableValuesInvalidBizLogicResult
        {
            get { return _manager.GetMessageResource("ErrorSelectableValuesInvalidBizLogicResult"); }
        }

        /// <summary>
        /// メッセージID : ErrorServiceModelCannotReplaceUriに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : ServiceModelの情報からBaseAddressプロパティを置き換えることに失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorServiceModelCannotReplaceUri
        {
            get { return _manager.GetMessageResource("ErrorServiceModelCannotReplaceUri"); }
        }

        /// <summary>
        /// メッセージID : ErrorServiceModelInvalidReplacingBaseUriFormatに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイルで指定されたサービス呼出先のBaseAddress = "{0}"のBaseAddressが、WCFの構成ファイルで定義されているBaseAddress = "{1}"と異なるため上書きできません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorServiceModelInvalidReplacingBaseUriFormat
        {
            get { return _manager.GetMessageResource("ErrorServiceModelInvalidReplacingBaseUriFormat"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataConnectionStringSettingsNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイルにデータベース接続情報が見つかりません。指定されたデータベース接続名 = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataConnectionStringSettingsNotFound
        {
            get { return _manager.GetMessageResource("ErrorDataConnectionStringSettingsNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorBizLogicInvalidArgumentsInNoParametersMethodに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 引数が無いメソッドを実行する非同期処理呼出に、引数'asyncArgs'として空でない値を設定しないでください。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorBizLogicInvalidArgumentsInNoParametersMethod
        {
            get { return _manager.GetMessageResource("ErrorBizLogicInvalidArgumentsInNoParametersMethod"); }
        }

        /// <summary>
        /// メッセージID : ErrorBizLogicMethodNotSupportedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 指定されたメソッドの呼出は非同期処理ではサポートされていません。Target = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorBizLogicMethodNotSupported
        {
            get { return _manager.GetMessageResource("ErrorBizLogicMethodNotSupported"); }
        }

        /// <summary>
        /// メッセージID : ErrorConfigurationAssemblyConfigurationNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイルに"{0}"の名前を持つ構成情報が定義されていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorConfigurationAssemblyConfigurationNotFound
        {
            get { return _manager.GetMessageResource("ErrorConfigurationAssemblyConfigurationNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorConfigurationInvalidSectionTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイル内のセクション = {0} (Type = "{1}") がIAssemblierSectionGroupインターフェースを実装していません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorConfigurationInvalidSectionType
        {
            get { return _manager.GetMessageResource("ErrorConfigurationInvalidSectionType"); }
        }

        /// <summary>
        /// メッセージID : ErrorConfigurationSectionNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーション構成ファイルにSection = "{0}", Type = "{1}"の設定が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorConfigurationSectionNotFound
        {
            get { return _manager.GetMessageResource("ErrorConfigurationSectionNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorDesignDataConversionFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 値を変換できませんでした。相対名称 = "{0}", 入力値 = ["{1}"]
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDesignDataConversionFailed
        {
            get { return _manager.GetMessageResource("ErrorDesignDataConversionFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidArgumentNotSupportedTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}は{1}クラスでサポートをされていない型 = "{2}"です。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorInvalidArgumentNotSupportedType
        {
            get { return _manager.GetMessageResource("ErrorInvalidArgumentNotSupportedType"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyCannotRemoveに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング情報からは削除オブジェクトが見つかりませんでした。削除ターゲットのオブジェクト = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyCannotRemove
        {
            get { return _manager.GetMessageResource("ErrorDataCopyCannotRemove"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyCannotRemoveAllに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング情報からは削除オブジェクトが見つかりませんでした。削除ターゲットのオブジェクト = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyCannotRemoveAll
        {
            get { return _manager.GetMessageResource("ErrorDataCopyCannotRemoveAll"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyCannotWriteに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング情報から書き込み対象のオブジェクトが見つかりませんでした。書き込み対象のエントリ = "[{0}]"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyCannotWrite
        {
            get { return _manager.GetMessageResource("ErrorDataCopyCannotWrite"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyDuplicatedPrimaryKeyに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : コレクションのPrimaryKeyに同じ値が設定されたオブジェクトは、複数登録できません。原因となったオブジェクト = "{0}" 
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyDuplicatedPrimaryKey
        {
            get { return _manager.GetMessageResource("ErrorDataCopyDuplicatedPrimaryKey"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : データコピー機能拡張のインスタンス化または設定に失敗しました。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorDataCopyExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInstantiationFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}のインスタンス化に失敗しました。型 = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInstantiationFailed
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInstantiationFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInstantiationTypeNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 型情報から[{0}]のインスタンス化に必要な型情報を取得できませんでした。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInstantiationTypeNotFound
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInstantiationTypeNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidCastに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 取得したオブジェクトを対象の型に変換できません。型 = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidCast
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidCast"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidDataTypeOnMappedCollectionItemPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : コレクション要素のデータ取得・設定プロパティに指定された型の値が設定されてます。データ・コピー・ライブラリは、型の解釈ができないため、予期しない挙動となる可能性があります。プロパティ型 = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidDataTypeOnMappedCollectionItemPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidDataTypeOnMappedCollectionItemPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidDataTypeOnMappedPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : データ取得・設定プロパティに指定された型の値が設定されてます。データ・コピー・ライブラリは、型の解釈ができないため、予期しない挙動となる可能性があります プロパティ型 = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidDataTypeOnMappedPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidDataTypeOnMappedPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidKeyに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 指定されたキーの型 = "{0}"に一致するキーが見つかりません。指定されたキー = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidKey
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidKey"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidMappedCollectionTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング情報に設定されたコレクションの型がサポートされていない型のため、複写できません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidMappedCollectionType
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidMappedCollectionType"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyInvalidValueInHolderTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング情報に設定されたHolderTypeにマッピング情報に設定されたDataTypeの値を設定できません。HolderType = "{0}", DataType = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyInvalidValueInHolderType
        {
            get { return _manager.GetMessageResource("ErrorDataCopyInvalidValueInHolderType"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyKeyNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 指定されたキーの型 = "{0}"に一致するキーが見つかりません。指定されたキー = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyKeyNotFound
        {
            get { return _manager.GetMessageResource("ErrorDataCopyKeyNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMappedPropertyNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : データアクセスクラス型 = "{0}"から、指定されたプロパティ名称 = "{1}"が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMappedPropertyNotFound
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMappedPropertyNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMissMatchAllCollectionContInInputPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 指定されたキーの数に対して、プロパティパスの要素数とマッピングが実施できません。プロパティパスの要素数 = "{0}", 指定されたキーの数 = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMissMatchAllCollectionContInInputPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMissMatchAllCollectionContInInputPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMissMatchSourceAndDestinationCollectionContに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング元とマッピング先で、コレクションの要素数が一致しません。要素数が一致するよう、予めインスタンスの生成やマッピング元とマッピング先のコレクションを同期しておくなどの対策が必要です。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMissMatchSourceAndDestinationCollectionCont
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMissMatchSourceAndDestinationCollectionCont"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMissMatchUndefinedCollectionContInInputIndexesに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 指定されたキーの数に対して、設定を実施していない要素が存在します。要素数が一致するよう、予めインスタンスの生成やマッピング元とマッピング先のコレクションを同期しておくなどの対策が必要です。指定されたキーの数 = "{0}", 全要素数 = "{1}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMissMatchUndefinedCollectionContInInputIndexes
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMissMatchUndefinedCollectionContInInputIndexes"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMissMatchUndefinedCollectionContInInputPropertyPathに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : プロパティパスを全要素指定としていますが、実働数が合わずマッピングが実施できません。プロパティパスの要素数 = "{0}, 実働数 = "{1}
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMissMatchUndefinedCollectionContInInputPropertyPath
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMissMatchUndefinedCollectionContInInputPropertyPath"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyMultiCollectionPropertyPathNotSupportedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング対象のプロパティ（PropertyPath）が複数のコレクション指定を含んだ形式で指定されています。この形式での指定はサポートしていません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyMultiCollectionPropertyPathNotSupported
        {
            get { return _manager.GetMessageResource("ErrorDataCopyMultiCollectionPropertyPathNotSupported"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyPrimaryKeyPropertyNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : DataOperate属性のPrimaryKeyMapPropertyPath = "{0}"に一致するマッピング情報が見つかりません。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyPrimaryKeyPropertyNotFound
        {
            get { return _manager.GetMessageResource("ErrorDataCopyPrimaryKeyPropertyNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyPropertyPathAlreadySetOnEntryに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : プロパティ名称の指定は1回だけ指定できます。エントリ情報 = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyPropertyPathAlreadySetOnEntry
        {
            get { return _manager.GetMessageResource("ErrorDataCopyPropertyPathAlreadySetOnEntry"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyResizeCollectionFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : コレクションの再構成に失敗しました。対象のクラス = "{0}"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyResizeCollectionFailed
        {
            get { return _manager.GetMessageResource("ErrorDataCopyResizeCollectionFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyResizeCollectionFailedInInstantiationに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピング元とマッピング先で、コレクションの要素数が一致しません。コレクション要素数を自動調整する、予めインスタンスの生成やマッピング元とマッピング先のコレクションを同期しておくなどの対策が必要です。
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyResizeCollectionFailedInInstantiation
        {
            get { return _manager.GetMessageResource("ErrorDataCopyResizeCollectionFailedInInstantiation"); }
        }

        /// <summary>
        /// メッセージID : ErrorDataCopyRootEntryAlreadySetに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : マッピングルートとなるエントリのプロパティ名称には「空文字」を指定するため、指定は一度だけにしてください。"[{0}]"
        /// </para>
        /// </remarks>
        public static MessageResource ErrorDataCopyRootEntryAlreadySet
        {
            get { return _manager.GetMessageResource("ErrorDataCopyRootEntryAlreadySet"); }
        }
        #endregion
    }

    #endregion
}
