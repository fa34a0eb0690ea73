namespace FenvaRex.Domain.Models
{
    using System;

    /// <summary>
    /// Activation state filled in through setters only; the class exposes no way to read the values
    /// back.
    /// </summary>
    public class ChasingReturnsActivationStatus
    {
        private bool active;
        private DateTime activationDate;
        private int clientAccountId;

        public bool Active
        {
            set => this.active = value;
        }

        public DateTime ActivationDate
        {
            set => this.activationDate = value;
        }

        public int ClientAccountId
        {
            set => this.clientAccountId = value;
        }
    }
}
