/*
 * Supplies the types behind the worker tests. GreetingForm's name feeds a GreetingRequest, and one
 * of GreetingLogic's methods, chosen by name through the ClientBizLogic executor, returns a
 * GreetingResponse whose Message the tests later find in the view data. EventsTestExtension keeps
 * the default components but replaces the error handler and view data validator, each as one
 * instance per container. The form itself implements the locking, completion, progress and error
 * interfaces, logging each call, and its error handler's return value decides whether an error
 * counts as handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.Windows.Forms.Controls;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Events.Extensions;
using Ixlazo.Windows.Forms.Events.ProcessComponents;
using Microsoft.Practices.Unity;

namespace Ixlazo.Tests.Events
{
    public class GreetingViewData
    {
        public string Name { get; set; }
        public string Message { get; set; }
    }

    public class GreetingRequest
    {
        public string Name { get; set; }
    }

    public class GreetingResponse
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// POCO business logic run by the worker through the "ClientBizLogic" executor.
    /// </summary>
    public class GreetingLogic
    {
        /// <summary>
        /// Static and written by every Greet call, so it holds the thread of the most recent call.
        /// </summary>
        public static int ThreadId;
        /// <summary>
        /// Manual-reset events stay set until Reset is called, so each test must reset them before
        /// use.
        /// </summary>
        public static readonly ManualResetEvent Entered = new ManualResetEvent(false);
        public static readonly ManualResetEvent Release = new ManualResetEvent(false);

        public GreetingResponse Greet(GreetingRequest request)
        {
            ThreadId = Thread.CurrentThread.ManagedThreadId;
            return new GreetingResponse { Message = "Hello, " + request.Name };
        }

        public GreetingResponse WaitAndGreet(GreetingRequest request)
        {
            Entered.Set();
            // The wait gives up after 10 seconds, and its result is ignored, so the method greets
            // whether it was released or timed out.
            Release.WaitOne(10000);
            return Greet(request);
        }

        public GreetingResponse Fail(GreetingRequest request)
        {
            // Thrown on whichever thread runs the logic; the worker passes it on to the error
            // handler component.
            throw new BizLogicException("greeting failed");
        }
    }

    /// <summary>
    /// The default components, with the errors handled by the form and a validator that needs a Name.
    /// Registered in the test's application container (IxlazoApplication.config).
    /// </summary>
    public class EventsTestExtension : DefaultEventProcessExtension
    {
        protected override void SetupEventProcessComponents()
        {
            // The base registrations come first, so the two calls below override those interfaces
            // while every other default stays in place.
            base.SetupEventProcessComponents();
            // ContainerControlledLifetimeManager keeps one handler instance per container.
            Container.RegisterType<IEventProcCompErrorHandler, DelegateToFormErrorHandler>(
                new ContainerControlledLifetimeManager());
            Container.RegisterType<IEventProcCompViewDataValidator, NameRequiredValidator>(
                new ContainerControlledLifetimeManager());
        }
    }

    public class NameRequiredValidator : IEventProcCompViewDataValidator
    {
        public bool ValidateViewData(EventProcessContext context, object viewData)
        {
            // A null or empty Name fails, and the cast throws if the view data is not a
            // GreetingViewData.
            return !string.IsNullOrEmpty(((GreetingViewData)viewData).Name);
        }

        /// <summary>
        /// Nothing is displayed here, but the worker still raises DisplayedValidationResults after
        /// this call.
        /// </summary>
        public void DisplayValidationResults(EventProcessContext context, object viewData)
        {
        }

        public IList<ErrorInfo> GetValidationErrors(EventProcessContext context, object viewData)
        {
            // It always returns the same single NameRequired error, whatever the view data holds.
            return new List<ErrorInfo> { new ErrorInfo("NameRequired", new List<string>(), "Name is required.", null) };
        }
    }

    /// <summary>
    /// A form with one worker, as a screen uses it; it takes the delegated components and logs every step.
    /// </summary>
    public class GreetingForm : Form, IEventProcCompFormLocker, IEventProcCompCompletionHandler,
        IEventProcCompProgressChangedHandler, IEventProcCompErrorHandler
    {
        /// <summary>
        /// Filled in event order by the worker's events and the component calls below, and cleared
        /// by tests between runs.
        /// </summary>
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Filled by the ProgressChanged event, while HandlerPercentages is filled by the progress
        /// handler component, so the two paths can be compared.
        /// </summary>
        public readonly List<int> Percentages = new List<int>();
        public readonly List<int> HandlerPercentages = new List<int>();
        public readonly EventProcessWorker Worker;
        public int ReflectedThreadId;
        /// <summary>
        /// HandleException returns this value; the tests treat false as an error the handler leaves
        /// unhandled.
        /// </summary>
        public bool HandleErrors = true;
        public Exception HandledError;
        public Exception CompletionError;
        public EventProcCompletedEventArgs CompletedArgs;

        public GreetingForm(string method)
        {
            // A non-empty default name lets runs pass NameRequiredValidator unless a test clears
            // it.
            ViewData = new GreetingViewData { Name = "Sato" };
            // The worker targets this form, whose interface implementations act as its locking,
            // completion, progress and error components.
            Worker = new EventProcessWorker { TargetControl = this };
            Worker.BizLogicExecution = new BizLogicExecutionInfo(
                new BizLogicInfo("ClientBizLogic", typeof(GreetingLogic), null, method));
            Worker.Started += (s, e) => Log.Add("Started");
            Worker.Validating += (s, e) => Log.Add("Validating");
            Worker.Validated += (s, e) => Log.Add("Validated");
            Worker.DisplayedValidationResults += (s, e) => Log.Add("DisplayedValidationResults");
            Worker.BuildingRequest += (s, e) => Log.Add("BuildingRequest");
            Worker.BuiltRequest += (s, e) => Log.Add("BuiltRequest");
            Worker.Executing += (s, e) => Log.Add("Executing");
            Worker.Executed += (s, e) => Log.Add("Executed");
            Worker.ReflectingResponse += (s, e) => Log.Add("ReflectingResponse");
            Worker.ReflectedResponse += (s, e) =>
            {
                Log.Add("ReflectedResponse");
                ReflectedThreadId = Thread.CurrentThread.ManagedThreadId;
            };
            Worker.Completed += (s, e) =>
            {
                Log.Add("Completed");
                // Kept so tests can poll for completion and then inspect the error and
                // cancellation flags.
                CompletedArgs = e;
            };
            Worker.ProgressChanged += (s, e) => Percentages.Add(e.ProgressPercentage);
        }

        public GreetingViewData ViewData { get; set; }

        public void LockForm(EventProcessContext context)
        {
            Log.Add("Lock");
            // The form is disabled for the length of a run; UnlockForm enables it again.
            Enabled = false;
        }

        public void UnlockForm(EventProcessContext context)
        {
            Log.Add("Unlock");
            Enabled = true;
        }

        public void HandleCompletion(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            Log.Add("Completion");
            // Holds the exception given at completion, null after a successful run.
            CompletionError = exception;
        }

        public void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs)
        {
            HandlerPercentages.Add(eventArgs.ProgressPercentage);
        }

        public bool HandleException(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            Log.Add("Error");
            HandledError = exception;
            // The exception is recorded whether or not it is reported as handled.
            return HandleErrors;
        }
    }
}
