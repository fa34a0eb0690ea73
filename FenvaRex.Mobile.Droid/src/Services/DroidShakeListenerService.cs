/*
 * Reports a device shake through the messenger from accelerometer readings. Each reading counts as
 * accelerating when its vector length exceeds the threshold and is added with its timestamp to a
 * queue covering roughly the last half second. When the queue spans at least a quarter second and
 * about three quarters of its readings are accelerating, a DeviceShakeMessage is published and the
 * queue is emptied. Queue entries are linked nodes reused through a pool, so readings after
 * warm-up allocate no new nodes. Start registers for readings; Stop unregisters and empties the
 * queue.
 */
using SOLRIRO.FenvaRex.Common;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages.Dev;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Services;

[ManualIoCRegistration]
public class DroidShakeListenerService : Java.Lang.Object, Android.Hardware.ISensorEventListener,
    IShakeListenerService
{
    private readonly IMvxMessenger _messenger;
    /// <summary>
    /// Thresholds are compared with the raw accelerometer magnitude, which includes gravity of
    /// about 9.8, so each sits above a device at rest.
    /// </summary>
    public const int SensitivityLight = 11;
    public const int SensitivityMedium = 13;
    public const int SensitivityHard = 15;
    private const int DefaultAcceleration = SensitivityMedium;

    private readonly SampleQueue _queue = new SampleQueue();

    private Sensor _accelerometer;
    private SensorManager _sensorManager;

    private int _accelerationThreshold = DefaultAcceleration;

    public DroidShakeListenerService(IMvxMessenger messenger)
    {
        _messenger = messenger;
    }

    public bool Start()
    {
        // Already started: no second registration.
        if (_accelerometer is not null)
        {
            return true;
        }

        _sensorManager = (SensorManager)Platform.CurrentActivity.ApplicationContext.GetSystemService(Context.SensorService);
        _accelerometer = _sensorManager.GetDefaultSensor(SensorType.Accelerometer);
        if (_accelerometer is not null)
        {
            _sensorManager.RegisterListener(this, _accelerometer, SensorDelay.Ui);
        }

        // False when the device has no accelerometer.
        return _accelerometer is not null;
    }

    public void Stop()
    {
        if (_accelerometer is not null)
        {
            _queue.Clear();
            _sensorManager.UnregisterListener(this, _accelerometer);
            _sensorManager = null;
            _accelerometer = null;
        }
    }

    public void SetSensitivity(int accelerationThreshold)
    {
        _accelerationThreshold = accelerationThreshold;
    }

    public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
    {
        //nothing
    }

    public void OnSensorChanged(SensorEvent e)
    {
        var accelerating = IsAccelerating(e);
        // Android sensor timestamps are in nanoseconds, matching the window constants in
        // SampleQueue.
        var timestamp = e.Timestamp;
        _queue.Add(timestamp, accelerating);

        if (_queue.IsShaking())
        {
            // Emptying the queue means a new window must fill before the next message.
            _queue.Clear();
            _messenger.Publish(new DeviceShakeMessage(this));
        }
    }

    private bool IsAccelerating(SensorEvent e)
    {
        var ax = e.Values[0];
        var ay = e.Values[1];
        var az = e.Values[2];

        // Squares are compared to avoid a square root; with threshold 13 the limit is 169, and a
        // reading of (9, 9, 3) gives 171, which counts as accelerating.
        var magnitudeSquared = ax * ax + ay * ay + az * az;
        return magnitudeSquared > _accelerationThreshold * _accelerationThreshold;
    }


    public class SampleQueue
    {
        private static readonly long MAX_WINDOW_SIZE = 500_000_000; // 0.5 s
        private static readonly long MIN_WINDOW_SIZE = MAX_WINDOW_SIZE >> 1; // 0.25 s

        private static readonly int MIN_QUEUE_SIZE = 4;

        private readonly SamplePool _pool = new SamplePool();

        private Sample _oldest;
        private Sample _newest;
        private int _sampleCount;
        private int _acceleratingCount;

        public void Add(long timestamp, bool accelerating)
        {
            Purge(timestamp - MAX_WINDOW_SIZE);

            var sample = _pool.Acquire();
            sample.Timestamp = timestamp;
            sample.Accelerating = accelerating;
            // Pooled nodes may still hold an old link, so it is cleared before the node becomes
            // the newest.
            sample.Next = null;

            if (_newest != null)
            {
                _newest.Next = sample;
            }

            _newest = sample;
            if (_oldest is null)
            {
                _oldest = sample;
            }

            _sampleCount += 1;
            if (accelerating)
            {
                _acceleratingCount += 1;
            }
        }

        public void Clear()
        {
            while (_oldest != null)
            {
                var sample = _oldest;
                _oldest = sample.Next;
                _pool.Release(sample);
            }

            _newest = null;
            _sampleCount = 0;
            _acceleratingCount = 0;
        }

        public bool IsShaking()
        {
            // Shaking needs a span of at least 0.25 s and an integer three quarters of
            // accelerating samples: 10 samples need 5 + 2 = 7, 4 samples need 2 + 1 = 3.
            return _newest != null &&
                   _oldest != null &&
                   _newest.Timestamp - _oldest.Timestamp >= MIN_WINDOW_SIZE &&
                   _acceleratingCount >= (_sampleCount >> 1) + (_sampleCount >> 2);
        }

        private void Purge(long cutoff)
        {
            // Old samples are dropped only while at least four remain, so purging never takes the
            // count below three; subtracting before comparing keeps the check correct if
            // timestamps wrap.
            while (_sampleCount >= MIN_QUEUE_SIZE && _oldest != null &&
                   cutoff - _oldest.Timestamp > 0) // Compare mitigates overflow.
            {
                var sample = _oldest;
                if (sample.Accelerating)
                {
                    _acceleratingCount -= 1;
                }

                _sampleCount -= 1;

                _oldest = sample.Next;
                if (_oldest is null)
                {
                    _newest = null;
                }

                _pool.Release(sample);
            }
        }
    }

    public class Sample
    {
        public long Timestamp;
        public bool Accelerating;
        public Sample Next;
    }

    /// <summary>
    /// Stack of free nodes linked through Next: Acquire pops one or allocates a new one when empty,
    /// Release pushes one back.
    /// </summary>
    public class SamplePool
    {
        private Sample _head;

        public Sample Acquire()
        {
            var acquired = _head;

            if (acquired is null)
            {
                acquired = new Sample();
            }
            else
            {
                _head = acquired.Next;
            }

            return acquired;
        }

        public void Release(Sample sample)
        {
            sample.Next = _head;
            _head = sample;
        }
    }
}
