/*
 * Declares validation of view data under an event process context: a pass/fail check, a step that
 * displays results, and a list of ErrorInfo errors.
 */
using System.Collections.Generic;

namespace Ixlazo.Windows.Forms.Events
{
    using ErrorInfo = Ixlazo.ExceptionHandling.ErrorInfo;

    public interface IEventProcCompViewDataValidator
    {
        bool ValidateViewData(EventProcessContext context, object viewData);
        void DisplayValidationResults(EventProcessContext context, object viewData);
        IList<ErrorInfo> GetValidationErrors(EventProcessContext context, object viewData);
    }
}
