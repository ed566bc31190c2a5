/*
 * Declares a reporter that raises, and manages handlers for, each stage of an event process:
 * validation, display of validation results, request building, business logic execution, response
 * reflection, start, completion and progress. Each of the twelve Report methods takes a sender and
 * stage-specific args. Each has a matching Add and Remove pair whose handler uses the same args
 * type, so an implementation keeps one handler list per stage. Progress uses the
 * System.ComponentModel ProgressChangedEventHandler delegate rather than the generic EventHandler.
 */
using System;
using System.ComponentModel;

namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcEventReporter
    {
        /// <summary>
        /// Most stages are named in -ing and -ed pairs, each with its own args type: validating and
        /// validated, building and built request, executing and executed, and reflecting and
        /// reflected response. Display of validation results, start, completion and progress each
        /// have a single report.
        /// </summary>
        void ReportValidating(object sender, ViewDataValidatingEventArgs e);
        void ReportValidated(object sender, ViewDataValidatedEventArgs e);
        void ReportDisplayedValidationResults(object sender, ViewDataValidationEventArgs e);
        void ReportBuildingRequest(object sender, RequestDataBuildingEventArgs e);
        void ReportBuiltRequest(object sender, RequestDataBuiltEventArgs e);
        void ReportExecuting(object sender, BizLogicExecutingEventArgs e);
        void ReportExecuted(object sender, BizLogicExecutedEventArgs e);
        void ReportReflectingResponse(object sender, ResponseDataReflectingEventArgs e);
        void ReportReflectedResponse(object sender, ResponseDataReflectedEventArgs e);
        void ReportStarted(object sender, EventProcEventArgs e);
        void ReportCompleted(object sender, EventProcCompletedEventArgs e);
        void ReportProgressChanged(object sender, ProgressChangedEventArgs e);

        /// <summary>
        /// Each Remove method takes the same delegate type as its Add, so a handler is removed by
        /// passing back the delegate it was registered with.
        /// </summary>
        void AddStartedHandler(EventHandler<EventProcEventArgs> handler);
        void RemoveStartedHandler(EventHandler<EventProcEventArgs> handler);
        void AddValidatingHandler(EventHandler<ViewDataValidatingEventArgs> handler);
        void RemoveValidatingHandler(EventHandler<ViewDataValidatingEventArgs> handler);
        void AddValidatedHandler(EventHandler<ViewDataValidatedEventArgs> handler);
        void RemoveValidatedHandler(EventHandler<ViewDataValidatedEventArgs> handler);
        void AddDisplayedValidationResultsHandler(EventHandler<ViewDataValidationEventArgs> handler);
        void RemoveDisplayedValidationResultsHandler(EventHandler<ViewDataValidationEventArgs> handler);
        void AddBuildingRequestHandler(EventHandler<RequestDataBuildingEventArgs> handler);
        void RemoveBuildingRequestHandler(EventHandler<RequestDataBuildingEventArgs> handler);
        void AddBuiltRequestHandler(EventHandler<RequestDataBuiltEventArgs> handler);
        void RemoveBuiltRequestHandler(EventHandler<RequestDataBuiltEventArgs> handler);
        void AddExecutingHandler(EventHandler<BizLogicExecutingEventArgs> handler);
        void RemoveExecutingHandler(EventHandler<BizLogicExecutingEventArgs> handler);
        void AddExecutedHandler(EventHandler<BizLogicExecutedEventArgs> handler);
        void RemoveExecutedHandler(EventHandler<BizLogicExecutedEventArgs> handler);
        void AddReflectingResponseHandler(EventHandler<ResponseDataReflectingEventArgs> handler);
        void RemoveReflectingResponseHandler(EventHandler<ResponseDataReflectingEventArgs> handler);
        void AddReflectedResponseHandler(EventHandler<ResponseDataReflectedEventArgs> handler);
        void RemoveReflectedResponseHandler(EventHandler<ResponseDataReflectedEventArgs> handler);
        void AddCompletedHandler(EventHandler<EventProcCompletedEventArgs> handler);
        void RemoveCompletedHandler(EventHandler<EventProcCompletedEventArgs> handler);
        void AddProgressChangedHandler(ProgressChangedEventHandler handler);
        void RemoveProgressChangedHandler(ProgressChangedEventHandler handler);
    }
}
