/*
 * Plain mutable record of timing figures for one rendered frame, split into per-stage durations
 * plus a total. It has no logic, so any consistency between TotalDuration and the parts is up to
 * whoever fills it in.
 */
namespace FenvaRex.Mobile.Droid.Models;

public class FrameMeasurementDetails
{
    public int FrameIndex { get; set; }
    public bool IsFirstDrawFrame { get; set; }
    public double VsyncDelay { get; set; }
    public float LayoutMeasureDuration { get; set; }
    public float AnimationDuration { get; set; }
    public float InputHandlingDuration { get; set; }
    public float SwapBuffersDuration { get; set; }
    public float DrawDuration { get; set; }
    public float CommandIssueDuration { get; set; }
    public float SyncDuration { get; set; }
    public float UnknownDelayDuration { get; set; }
    public float TotalDuration { get; set; }
}
