/*
 * Holds the price alert form: PriceAlertPO keeps the market and level the screen binds to and
 * copies each into a PriceAlertModel, which PriceAlertValidator checks. SetAlert loads an existing
 * alert, and SetToDefaultOnViewStart clears the form for a new one. The validator replaces its
 * Errors on every check, so callers validate first and read Errors after.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FluentValidation;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    /// <summary>
    /// The form of the price alert details screen (see IPriceAlertPO).
    /// </summary>
    public class PriceAlertPO : POBase, IPriceAlertPO
    {
        private IMarketPO _marketPO;
        private decimal? _alertPrice;
        private State _state = State.Create;

        public PriceAlertPO(IReadOnlyObservableCollection<IPriceAlert> alerts)
        {
            Source = new PriceAlertSource(alerts);
        }

        public IMarketPO MarketPO
        {
            get => _marketPO;
            set
            {
                SetProperty(ref _marketPO, value);
                // A cleared market writes 0, which the validator's MarketId rule rejects, so the
                // form cannot pass without a market.
                Model.MarketId = value?.Id ?? 0;
            }
        }

        public int Id
        {
            get => Model.Id;
            // Id has no field of its own and raises no change notice; it reads and writes the
            // model's id.
            set => Model.Id = value;
        }

        public decimal? AlertPrice
        {
            get => _alertPrice;
            set
            {
                SetProperty(ref _alertPrice, value);
                Model.AlertPrice = value;
            }
        }

        public State State { get => _state; set => SetProperty(ref _state, value); }

        public bool IsAlertToBeSetOnUpdatedQuote { get; set; }

        public PriceAlertModel Model { get; } = new PriceAlertModel();

        public PriceAlertValidator AlertValidator { get; } = new PriceAlertValidator();

        public PriceAlertSource Source { get; }

        public void SetAlert(IPriceAlert alert)
        {
            // Loads the id, direction, date and level; the market is not set here and comes only
            // through MarketPO.
            Id = alert.AlertId;
            Model.Direction = alert.Direction;
            Model.GoodUntilDate = alert.ExpiryDate;
            // The maximum wins over the minimum: with no maximum and a minimum of 1.5 the level
            // becomes 1.5, and with neither it becomes null. The setter keeps field and model
            // equal.
            AlertPrice = (alert.MaximumAlertValue ?? alert.MinimumAlertValue)?.Value;
        }

        public void SetToDefaultOnViewStart()
        {
            // Direction and market keep their values; only the id, date and level are cleared.
            Model.Id = 0;
            Model.GoodUntilDate = null;
            AlertPrice = null;
        }
    }

    /// <summary>
    /// The alert as the form edits it.
    /// </summary>
    public class PriceAlertModel
    {
        public int Id { get; set; }

        public int MarketId { get; set; }

        public Direction Direction { get; set; }

        public decimal? AlertPrice { get; set; }

        public System.DateTime? GoodUntilDate { get; set; }
    }

    /// <summary>
    /// The alerts the form's alert is among.
    /// </summary>
    public class PriceAlertSource
    {
        public PriceAlertSource(IReadOnlyObservableCollection<IPriceAlert> source)
        {
            Source = source;
        }

        public IReadOnlyObservableCollection<IPriceAlert> Source { get; }
    }

    /// <summary>
    /// An alert needs a positive level on a market, and a date ahead when it has one; an edited
    /// alert also needs its id.
    /// </summary>
    public class PriceAlertValidator : AbstractValidator<PriceAlertModel>
    {
        public PriceAlertValidator()
        {
            RuleFor(model => model.MarketId).GreaterThan(0);
            RuleFor(model => model.AlertPrice).NotNull().GreaterThan(0m);
            // An empty date passes; a set date must be later than the current UTC time at the
            // moment of validation.
            RuleFor(model => model.GoodUntilDate).GreaterThan(_ => System.DateTime.UtcNow).When(model => model.GoodUntilDate.HasValue);
        }

        public IReadOnlyList<ValidationFailure> Errors { get; private set; } = new List<ValidationFailure>();

        public new bool Validate(PriceAlertModel model)
        {
            Errors = base.Validate(model).Errors;
            return Errors.Count == 0;
        }

        /// <summary>
        /// The result is dropped; callers read Errors.
        /// </summary>
        public void PerformValidation(PriceAlertModel model) => Validate(model);

        public void PerformValidation(PriceAlertModel model, int id)
        {
            // The id is checked only once the other rules pass, so a failing model keeps its own
            // failures and gets no id failure; a valid model with id 0 ends with one failure on
            // Id.
            if (Validate(model) && id <= 0)
                Errors = new List<ValidationFailure> { new ValidationFailure(nameof(PriceAlertModel.Id), "The alert has no id.") };
        }
    }
}
