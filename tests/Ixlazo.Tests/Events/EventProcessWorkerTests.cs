/*
 * Drives EventProcessWorker on GreetingForm through a successful run, a named progress set,
 * cancellation, a business-logic error and failed validation. The form and its worker log each
 * step into form.Log, and the tests compare that log with expected sequences such as FullRun.
 * Asynchronous runs finish through work that comes back to the UI thread, so PumpUntil keeps the
 * message loop turning while it waits. GreetingLogic's static events and thread id are shared
 * across tests, so the cancel test resets them first.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.Windows.Forms.Events;
using Xunit;

namespace Ixlazo.Tests.Events
{
    /// <summary>
    /// EventProcessWorker on a form, with the components of EventsTestExtension from the application
    /// container of this assembly (IxlazoApplication.config) and DataCopy from IxlazoFramework.config.
    /// </summary>
    public class EventProcessWorkerTests
    {
        /// <summary>
        /// The order of a full run: the form locks after Started, and Unlock comes after the
        /// response is reflected but before completion.
        /// </summary>
        private static readonly string[] FullRun =
        {
            "Started", "Lock", "Validating", "Validated", "BuildingRequest", "BuiltRequest",
            "Executing", "Executed", "ReflectingResponse", "ReflectedResponse",
            "Unlock", "Completion", "Completed",
        };

        private static void PumpUntil(Func<bool> done)
        {
            // The stopwatch bounds the wait: the assertion fails the test once 20 seconds have
            // passed without done() becoming true.
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the worker did not finish");
                // DoEvents runs the messages queued for this thread, so callbacks the worker sends
                // back to the UI thread can run while the test waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static GreetingForm ShowForm(string method)
        {
            // Every test starts its runs from a form that has already been shown.
            GreetingForm form = new GreetingForm(method);
            form.Show();
            return form;
        }

        [Fact]
        public void RunsBizLogicOffTheUIThreadAndReflectsTheResponseIntoViewData()
        {
            using (GreetingForm form = ShowForm("Greet"))
            {
                int uiThread = Thread.CurrentThread.ManagedThreadId;

                Assert.True(form.Worker.RunWorkerAsync());
                // A second asynchronous start while the first run is busy is refused with false.
                Assert.False(form.Worker.RunWorkerAsync());
                // CompletedArgs is set by the form's Completed handler, so this waits for the end
                // of the asynchronous run.
                PumpUntil(() => form.CompletedArgs != null);

                Assert.Equal("Hello, Sato", form.ViewData.Message);
                // GreetingLogic.Greet records its own thread, which must differ from the UI
                // thread.
                Assert.NotEqual(uiThread, GreetingLogic.ThreadId);
                Assert.Equal(uiThread, form.ReflectedThreadId);
                Assert.Equal(FullRun, form.Log);
                Assert.Null(form.CompletedArgs.Error);
                Assert.True(form.Enabled);
                // IsBusy can still be true after Completed has fired, so the test waits for it
                // before starting the synchronous run.
                PumpUntil(() => !form.Worker.IsBusy);

                form.Log.Clear();
                form.ViewData.Name = "Suzuki";
                // RunWorker runs synchronously and returns the result, with the request and
                // response data it used.
                EventProcessResult result = form.Worker.RunWorker();

                Assert.Equal("Hello, Suzuki", ((GreetingResponse)result.ResponseData).Message);
                Assert.Equal("Suzuki", ((GreetingRequest)result.RequestData).Name);
                Assert.Equal("Hello, Suzuki", form.ViewData.Message);
                Assert.Equal(FullRun, form.Log);
            }
        }

        [Fact]
        public void NamedProgressSetDrivesProgressChangedWithEachStepsPercentage()
        {
            using (GreetingForm form = ShowForm("Greet"))
            {
                // Default names a progress set from configuration, and the percentages asserted
                // below come from that set.
                form.Worker.ProgressSetName = "Default";

                form.Worker.RunWorker();

                Assert.Equal(new[] { 0, 10, 20, 30, 90, 100 }, form.Percentages);
                // The ProgressChanged event and the form's progress handler component each receive
                // the same six values in the same order.
                Assert.Equal(form.Percentages, form.HandlerPercentages);
            }
        }

        [Fact]
        public void CancelAsyncDuringBizLogicEndsTheRunAsCancelled()
        {
            // The events are static and manual-reset, so a set state left by an earlier run is
            // cleared here.
            GreetingLogic.Entered.Reset();
            GreetingLogic.Release.Reset();
            using (GreetingForm form = ShowForm("WaitAndGreet"))
            {
                // With nothing running, CancelAsync returns false.
                Assert.False(form.Worker.CancelAsync());
                Assert.True(form.Worker.RunWorkerAsync());
                // Entered being set means the logic is now blocked on Release, so the cancel below
                // arrives during the business logic.
                PumpUntil(() => GreetingLogic.Entered.WaitOne(0));

                Assert.True(form.Worker.CancelAsync());
                // Release lets the logic return normally, yet the run still ends as cancelled.
                GreetingLogic.Release.Set();
                PumpUntil(() => form.CompletedArgs != null);

                Assert.True(form.CompletedArgs.Cancelled);
                Assert.IsType<EventProcCancelException>(form.CompletedArgs.Error);
                Assert.Same(form.CompletedArgs.Error, form.HandledError);
                Assert.Null(form.ViewData.Message);
                // The response is not reflected after a cancel, but the form is still unlocked.
                Assert.DoesNotContain("ReflectingResponse", form.Log);
                Assert.Contains("Unlock", form.Log);
            }
        }

        [Fact]
        public void BizLogicExceptionReachesErrorHandlerAndCompletion()
        {
            using (GreetingForm form = ShowForm("Fail"))
            {
                EventProcessResult result = form.Worker.RunWorker();

                Assert.IsType<BizLogicException>(result.Error);
                Assert.False(result.Cancelled);
                Assert.Same(result.Error, form.HandledError);
                Assert.Same(result.Error, form.CompletionError);
                // GetRange takes the last four log entries, which come from the error handling and
                // completion phase.
                Assert.Equal(new[] { "Unlock", "Error", "Completion", "Completed" }, form.Log.GetRange(form.Log.Count - 4, 4));

                // An error the handler leaves unhandled is thrown to the caller, and the worker is free again.
                form.HandleErrors = false;
                Assert.Throws<BizLogicException>(() => form.Worker.RunWorker());
                Assert.False(form.Worker.IsBusy);
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void InvalidViewDataStopsTheRunBeforeTheRequestIsBuilt()
        {
            using (GreetingForm form = ShowForm("Greet"))
            {
                // An empty name fails NameRequiredValidator, which uses string.IsNullOrEmpty.
                form.ViewData.Name = "";

                EventProcessResult result = form.Worker.RunWorker();

                Assert.False(result.IsValid);
                Assert.Equal("NameRequired", Assert.Single(result.ValidationErrors).ErrorId);
                // After validation fails, the log skips the request, execution and response steps
                // and goes on to Unlock and completion.
                Assert.Equal(
                    new[] { "Started", "Lock", "Validating", "Validated", "DisplayedValidationResults", "Unlock", "Completion", "Completed" },
                    form.Log);
                Assert.Null(result.RequestData);
                Assert.Null(form.ViewData.Message);
            }
        }
    }
}
