using FenvaRex.Domain.Models.Interfaces;
using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
  /// <summary>
  /// Reflects changes in the state of a smart signal
  /// </summary>
  public class SmartSignalChange : EventArgs, ICloneable<SmartSignalChange>, ISnapshot, IOriginAware
  {
    private int _signalId;
    private SignalStatus _newState;
    private SignalStatus _previousState;
    /// <summary>
    /// Nullable, so a change can carry no reason; callers must check HasValue before reading it.
    /// </summary>
    private SignalStatusReason? _reason;
    private bool _triggered;
    private Origin _origin;

    /// <summary>
    /// NewState and PreviousState both start at the enum default until assigned.
    /// </summary>
    public SmartSignalChange()
    {
    }

    /// <summary>
    /// Gets or sets the signal id.
    /// </summary>
    /// <value>The signal id.</value>
    public int SignalId
    {
      get { return _signalId; }
      set { _signalId = value; }
    }

    /// <summary>
    /// Gets or sets the new state.
    /// </summary>
    /// <value>The new state.</value>
    public SignalStatus NewState
    {
      get { return _newState; }
      set { _newState = value; }
    }

    /// <summary>
    /// Gets or sets the state of the previous.
    /// </summary>
    /// <value>The state of the previous.</value>
    public SignalStatus PreviousState
    {
      get { return _previousState; }
      set { _previousState = value; }
    }

    /// <summary>
    /// Gets or sets the reason.
    /// </summary>
    /// <value>The reason.</value>
    public SignalStatusReason? Reason
    {
      get { return _reason; }
      set { _reason = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange"/> is triggered.
    /// </summary>
    /// <value><c>true</c> if triggered; otherwise, <c>false</c>.</value>
    public bool Triggered
    {
      get { return _triggered; }
      set { _triggered = value; }
    }
    public Origin Origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
	/// <summary>
	/// Get-only with no initializer, so it is always false for this class.
	/// </summary>
	public bool ShouldKeepSnapshotAlive { get; }

  
        public SmartSignalChange Clone() => (SmartSignalChange)MemberwiseClone();
    

    /// <summary>
    /// The signal property the change is about; null means all of them.
    /// </summary>
    public string PropertyName { get; set; }

    public SmartSignalAction Action { get; set; }

    public long? From { get; set; }

    public enum SmartSignalAction { Updated, Deleted }

    public IFormattedDecimal Distance { get; set; }

    public IFormattedDecimal CurrentPrice { get; set; }
    }
}
