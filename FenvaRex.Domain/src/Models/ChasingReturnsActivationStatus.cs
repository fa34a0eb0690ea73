/*
 * Records an active flag, an activation date and a client account id as three freely settable
 * values, with no checks.
 */
namespace FenvaRex.Domain.Models
{
    using System;

    public class ChasingReturnsActivationStatus
    {
        private bool active;
        private DateTime activationDate;
        private int clientAccountId;

        public bool Active
        {
            get => this.active;
            set => this.active = value;
        }

        /// <summary>
        /// If never set, this holds DateTime.MinValue, while Active is false and ClientAccountId is
        /// zero.
        /// </summary>
        public DateTime ActivationDate
        {
            get => this.activationDate;
            set => this.activationDate = value;
        }

        public int ClientAccountId
        {
            get => this.clientAccountId;
            set => this.clientAccountId = value;
        }
    }
}
