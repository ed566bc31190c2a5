// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Runs every validator of a list on the same value; all of their failures are logged.
    /// </summary>
    internal sealed class AndCompositeValidator : Validator
    {
        private readonly Validator[] _validators;

        internal AndCompositeValidator(IEnumerable<Validator> validators)
            : base(null, null)
        {
            _validators = new List<Validator>(validators).ToArray();
        }

        protected override string DefaultMessageTemplate
        {
            get { return null; }
        }

        protected internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            foreach (Validator validator in _validators)
            {
                validator.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }
    }
}
