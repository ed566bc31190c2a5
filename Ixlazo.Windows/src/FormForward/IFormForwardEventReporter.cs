/*
 * Adds, removes and reports handlers for two forward form events, closed and loading, each using
 * an EventHandler of its own args type.
 */
using System;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormForwardEventReporter
    {
        void AddForwardFormClosedHandler(EventHandler<ForwardFormClosedEventArgs> handler);
        void AddForwardFormLoadingHandler(EventHandler<ForwardFormLoadingEventArgs> handler);
        void RemoveForwardFormClosedHandler(EventHandler<ForwardFormClosedEventArgs> handler);
        void RemoveForwardFormLoadingHandler(EventHandler<ForwardFormLoadingEventArgs> handler);
        /// <summary>
        /// Report methods take a sender and args, following the standard .NET event handler
        /// signature.
        /// </summary>
        void ReportForwardFormClosed(object sender, ForwardFormClosedEventArgs e);
        void ReportForwardFormLoading(object sender, ForwardFormLoadingEventArgs e);
    }
}
