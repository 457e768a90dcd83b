using FluentValidation;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Marks a rule with the failure it reports and takes its message from the resources by page
    /// and message number (see SpeicherValidator).
    /// </summary>
    public static class ValidatorErrorExtensions
    {
        /// <summary>
        /// The failure becomes the error code of every comparison of the rule, e.g. "SpeicherVolumen".
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> WithErrorLevel<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, ValidationFailure failure)
        {
            return rule.Configure(r => { foreach (var v in r.Validators) v.Options.ErrorCode = failure.ToString(); });
        }

        /// <summary>
        /// The message of every comparison of the rule is the resource RS_Seite{pageId}Meldung{number},
        /// read in the current UI culture when the rule fails; page 8, number 1 reads RS_Seite8Meldung1.
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> WithErrorMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, int pageId, int number)
        {
            string name = string.Format("RS_Seite{0}Meldung{1}", pageId, number);
            return rule.Configure(r => { foreach (var v in r.Validators) v.Options.SetErrorMessage(c => Deklarationen.Properties.Resources.ResourceManager.GetString(name)); });
        }
    }
}
