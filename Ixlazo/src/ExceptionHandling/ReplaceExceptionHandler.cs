using System;
using System.Reflection;
using Ixlazo.Properties;
using Ixlazo.Text;

namespace Ixlazo.ExceptionHandling
{
    /// <summary>
    ///  輪換處理程序的例外，發生情況再次引發不同的例外狀況。
    /// </summary>
    /// <remarks>
    /// <para>
    ///  在 ExceptionType 屬性中設定要引發的例外類型。
    /// </para>
    /// <para>
    ///  如果未設置 ExceptionType屬性，則引發異常。
    /// </para>
    /// <para>
    ///  要引發的例外必須有預設建構式或單一字串參數的建構式。未設定 Message 時使用預設建構式，設定 Message 時使用單一字串參數的建構式。
    /// </para>
    /// </remarks>
    public class ReplaceExceptionHandler : IExceptionHandler
    {
        /// <summary>
        ///  要引發的例外類型取得或設定。
        /// </summary>
        /// <value>
        ///  要引發的例外類型。
        /// </value>
        public Type ExceptionType { get; set; }
        /// <summary>
        ///  設定例外訊息取得或發生。
        /// </summary>
        /// <value>
        ///  設定發生的例外訊息。
        /// </value>
        public string Message { get; set; }

        /// <summary>
        ///  處理例外。
        /// </summary>
        /// <param name="exceptionToHandle">來自業務邏輯或數據存取元素的異常。</param>
        /// <param name="name">例外處理製程在 unity 容器中註冊的名稱。</param>
        /// <returns>
        ///  此方法不會正常返回。
        /// </returns>
        /// <exception cref="T:System.Exception">
        ///  此方法引發替換後的例外。
        ///  如果有一個配置問題，此方法引發 <see cref="T:System.InvalidOperationException"/>。
        /// </exception>
        public bool HandleException(Exception exceptionToHandle, string name)
        {
            // This method never returns. The handled exception is not passed to the new exception,
            // so it is not kept as its inner exception.
            throw this.CreateException();
        }

        /// <summary>
        ///  創建你要引發的例外執行個體。
        /// </summary>
        /// <returns>
        ///  <see cref="T:System.Exception"/> 你將要丟棄的型別的執行個體。
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">
        /// <list type="bullet">
        ///     <item id="item-1">
        ///  ExceptionType 未設置。
        ///     </item>
        ///     <item id="item-4">
        ///  ExceptionType與不同的 <see cref="T:System.Exception"/> 是一個型別。
        ///     </item>
        ///     <item id="item-5">
        ///  指定了不符合 ExceptionType 的建構式。
        ///     </item>
        /// </list>
        /// </exception>
        protected virtual Exception CreateException()
        {
            if (this.ExceptionType == null)
            {
                throw new InvalidOperationException(MessageResources.ErrorInvalidPropertyNull.GetMessage(this.GetType(), "ExceptionType"));
            }

            object ex = null;

            // An empty Message is treated like null and selects the parameterless constructor.
            if (string.IsNullOrEmpty(this.Message))
            {
                // GetConstructor with a type array finds only public instance constructors.
                ConstructorInfo ctor = this.ExceptionType.GetConstructor(new Type[0]);
                if (ctor != null)
                {
                    ex = ctor.Invoke(null);
                }
            }
            else
            {
                ConstructorInfo ctor = this.ExceptionType.GetConstructor(new Type[] { typeof(string) });
                if (ctor != null)
                {
                    ex = ctor.Invoke(new object[] { this.Message });
                }
            }

            // ex is still null when no matching constructor exists, and "as" gives null when
            // ExceptionType does not derive from Exception. Both cases end in the same
            // InvalidOperationException; in the second case the constructor has already run.
            Exception exception = ex as Exception;

            if (exception == null)
            {
                throw new InvalidOperationException(MessageResources.ErrorInvalidPropertyInstantiationFailed.GetMessage(
                    // ReSharper disable once ComplexObjectCreation
                    this.GetType(), "ExceptionType", typeof(Exception), this.ExceptionType));
            }

            return exception;
        }
    }
}
