/*
 * Builds property-scoped checks on FluentValidation: every CheckValue overload fills in defaults
 * and ends in the six-argument form. That form runs only the rules for one property of the
 * candidate and turns each failure into a StatusMessage. Subclasses supply the page id used when
 * none is passed.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation.Results;
using System.Linq.Expressions;

namespace QuareTix.GeoTSol.Models {
    public abstract class ModelItemValidator<T> : AbstractValidator<T> {
        /// <summary>
        /// Page id given to messages from overloads that take no explicit pageId.
        /// </summary>
        protected abstract int _pageId { get; }

        protected bool CheckValue(T candidate, Expression<System.Func<T, object>> expr, List<StatusMessage> messages, MessageSource source, MessageCategory category) {
            return CheckValue(candidate, expr, messages, source, category, _pageId);
        }

        /// <summary>
        /// Passes null messages, so this only reports validity and records nothing.
        /// </summary>
        protected bool CheckValue(T candidate, Expression<System.Func<T, object>> expr) {
            return CheckValue(candidate, expr, null);
        }

        protected bool CheckValue(T candidate, Expression<System.Func<T, object>> expr, List<StatusMessage> messages) {
            return CheckValue(candidate, expr, messages, _pageId);
        }

        protected bool CheckValue(T candidate, Expression<System.Func<T, object>> expr, List<StatusMessage> messages, int pageId) {
            // Source and category default to Unset here.
            return CheckValue(candidate, expr, messages, MessageSource.Unset, MessageCategory.Unset, pageId);
        }

        protected bool CheckValue(T candidate, Expression<System.Func<T, object>> expr, List<StatusMessage> messages, MessageSource source, MessageCategory category, int pageId) {
            // IncludeProperties limits the run to rules for the property named by expr, e.g. x =>
            // x.Foo, so failures on other properties don't change the result.
            ValidationResult result = this.Validate(candidate, options => {
                options.IncludeProperties(expr);
            });

            if(messages != null) {
                messages.AddRange(result.Errors.Select(failure => new StatusMessage {
                    PageId = pageId,
                    Category = category,
                    Source = source,
                    Text = failure.ErrorMessage
                }));
            }

            // False whenever at least one included rule failed, which is exactly when a message
            // was added, given a non-null list.
            return result.IsValid;
        }
    }
}
