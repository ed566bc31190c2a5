/*
 * Runs an EventProcessWorker on a form whose view data is validatable. Invalid data stops the run
 * before the business logic and shows all errors in one message. OrderScreen wires the worker to
 * OrderLogic.Register and logs which worker events fire. RecordingDisplayer is registered in the
 * bootstrap container, so error messages land in a list instead of a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Controls;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.MessageNotification;
using Ixlazo.Windows.ViewModel.Validation;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.ViewModel
{
    public class OrderRequest
    {
        public string OrderNo { get; set; }
    }

    public class OrderLogic
    {
        /// <summary>
        /// Static and shared across runs, so the test clears it before use.
        /// </summary>
        public static readonly List<string> Registered = new List<string>();

        public OrderRequest Register(OrderRequest request)
        {
            Registered.Add(request.OrderNo);
            return null;
        }
    }

    /// <summary>
    /// A screen whose worker runs OrderLogic.Register on its validatable view data; it takes the delegated
    /// components of ValidatableDelegateToFormEventProcessExtension.
    /// </summary>
    public class OrderScreen : Form, IEventProcCompFormLocker, IEventProcCompCompletionHandler, IEventProcCompProgressChangedHandler
    {
        public readonly EventProcessWorker Worker;
        public readonly List<string> Log = new List<string>();

        public OrderScreen()
        {
            ViewData = ValidatableViewDataManager.CreateViewData<OrderViewData>();
            Worker = new EventProcessWorker { TargetControl = this };
            // The worker calls Register on OrderLogic. Register records the order number and
            // returns no response.
            Worker.BizLogicExecution = new BizLogicExecutionInfo(
                new BizLogicInfo("ClientBizLogic", typeof(OrderLogic), null, "Register"));
            Worker.DisplayedValidationResults += (s, e) => Log.Add("DisplayedValidationResults");
            Worker.BuildingRequest += (s, e) => Log.Add("BuildingRequest");
        }

        public OrderViewData ViewData { get; set; }

        /// <summary>
        /// These interface members do nothing. They exist so the form can take the worker's
        /// delegated components.
        /// </summary>
        public void LockForm(EventProcessContext context) { }
        public void UnlockForm(EventProcessContext context) { }
        public void HandleCompletion(EventProcessContext context, EventProcessResult result, Exception error) { }
        public void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs e) { }
    }

    public class RecordingDisplayer : IMessageNotificationDisplayer
    {
        public readonly List<string> Errors = new List<string>();

        public bool ShowConfirmMessage(IWin32Window owner, string message, string caption) { return true; }
        public void ShowInformationMessage(IWin32Window owner, string message, string caption) { }
        public void ShowErrorMessage(IWin32Window owner, string message, string caption) { Errors.Add(message); }
        public DialogResult ShowMessage(string dialogName, IWin32Window owner, string message, string caption) { return DialogResult.OK; }
    }

    [Collection("Windows")]
    public class ViewDataValidationEventTests
    {
        [Fact]
        public void InvalidViewDataStopsTheRunAndItsErrorsAreShownAsOneMessage()
        {
            using (new ViewModelEnvironment())
            using (OrderScreen screen = new OrderScreen())
            {
                RecordingDisplayer displayer = new RecordingDisplayer();
                // Registered before the run so the worker's error display goes to this recorder.
                UnityManager.GetBootstrapContainer().RegisterInstance<IMessageNotificationDisplayer>(displayer);
                OrderLogic.Registered.Clear();
                screen.Show();
                screen.ViewData.OrderNo = "ab";
                screen.ViewData.Lines.AddNew().Quantity = "1234";

                EventProcessResult result = screen.Worker.RunWorker();

                Assert.False(result.IsValid);
                // Only DisplayedValidationResults fired, so the request was never built and
                // Register never ran.
                Assert.Equal(new[] { "DisplayedValidationResults" }, screen.Log);
                Assert.Empty(OrderLogic.Registered);
                // The displayed message joins the errors of the order and its line with a newline.
                // The result keeps them separately, with the property path such as
                // "Lines[0].Quantity" in Arguments[0].
                Assert.Equal(new[] { "OrderNo: A-Z, 0-9" + Environment.NewLine + "Quantity: 3 digits" }, displayer.Errors);
                Assert.Equal(new[] { "OrderNo:OrderNo: A-Z, 0-9", "Lines[0].Quantity:Quantity: 3 digits" },
                    result.ValidationErrors.Select(e => e.Arguments[0] + ":" + e.Message).ToArray());

                screen.ViewData.OrderNo = "AB1";
                screen.ViewData.Lines[0].Quantity = "12";
                screen.Log.Clear();
                // With both values valid, the worker builds the request and Register receives
                // "AB1".
                result = screen.Worker.RunWorker();

                Assert.True(result.IsValid);
                Assert.Null(result.Error);
                Assert.Equal(new[] { "BuildingRequest" }, screen.Log);
                Assert.Equal(new[] { "AB1" }, OrderLogic.Registered);
            }
        }
    }
}
