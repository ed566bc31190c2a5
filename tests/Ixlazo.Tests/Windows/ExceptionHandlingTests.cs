/*
 * Feeds four kinds of exception to ExceptionManager under the InitializationFailure policy and
 * checks, in order, the dialog text shown and the trace entry logged for each.
 * WindowsTestEnvironment records dialogs through its Idle handler and the log through its trace
 * listener. Both lists therefore line up with the order of the exceptions array.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Threading;
using Xunit;

namespace Ixlazo.Tests.Windows
{
    [Collection("Windows")]
    public class ExceptionHandlingTests
    {
        [Fact]
        public void DefaultExceptionHandlerLogsAndShowsTheMatchingErrorMessage()
        {
            var serverErrors = new List<ErrorInfo> { new ErrorInfo("E01", new List<string>(), "Disk full", null) };
            // ControlInvocationException wraps the error here: its inner BizLogicException is what
            // gets logged, while the dialog shows the generic unexpected-error text.
            var exceptions = new Exception[]
            {
                new ControlInvocationException("wrapped", new BizLogicException("biz")),
                new TimeoutException("late"),
                new FaultException("fault"),
                new EventProcUnexpectedServerException("server", serverErrors),
            };

            using (var env = new WindowsTestEnvironment())
            {
                foreach (var exception in exceptions)
                {
                    Assert.True(ExceptionManager.HandleException(exception, "InitializationFailure"));
                }

                // Timeouts and faults get communication-specific texts, and the server exception
                // appends each ErrorInfo as message(code) on its own line.
                Assert.Equal(new[]
                {
                    "エラー:予期せぬエラーが発生しました。",
                    "エラー:サーバとの通信がタイムアウトしました。クライアントアプリケーションの処理を継続できません。",
                    "エラー:サーバへの接続に失敗しました。クライアントアプリケーションの処理を継続できません。",
                    "エラー:予期せぬサーバから例外が送出されました。" + Environment.NewLine + "Disk full(E01)" + Environment.NewLine,
                }, env.Dialogs);
                // Each entry: the message, then the logged exception on the next line.
                string[] logged =
                {
                    "biz" + Environment.NewLine + typeof(BizLogicException),
                    "late" + Environment.NewLine + typeof(TimeoutException),
                    "fault" + Environment.NewLine + typeof(FaultException),
                    "予期せぬサーバから例外が送出されました。" + Environment.NewLine + "Disk full(E01)" + Environment.NewLine
                        + Environment.NewLine + typeof(EventProcUnexpectedServerException),
                };
                // There is one log entry per exception, and the check stops at the colon after the
                // exception type, so the rest of each entry is not compared.
                Assert.Equal(logged.Length, WindowsTestEnvironment.ErrorLog.Count);
                for (int i = 0; i < logged.Length; i++)
                {
                    Assert.StartsWith("Error:" + logged[i] + ": ", WindowsTestEnvironment.ErrorLog[i]);
                }
            }
        }
    }
}
