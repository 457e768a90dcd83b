/*
 * Validates Gesetze settings through the ModelItemValidator base; GesetzeInfo sets Candidate
 * before each check, and the private getter means code outside this class can assign the candidate
 * but never read it back.
 */
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
    public class GesetzeValidator : ModelItemValidator<Gesetze>, IModelCheckable
    {
        private Gesetze _candidate;

        public Gesetze Candidate
        {
            private get => _candidate;
            set => _candidate = value;
        }

        public GesetzeValidator()
        {
        }

        public void Check(List<StatusMessage> messages)
        {
        }

        protected override int _pageId => 11;
    }
}
