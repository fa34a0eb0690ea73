namespace FenvaRex.Mobile.Core.Actions.Base
{
    /// <summary>
    /// One step of an action that is placed now and can be taken back: PlaceAction runs the step
    /// with its value, TryClearAction undoes the placed step (once) and does nothing when none is placed.
    /// </summary>
    public class ActionChannel<T>
    {
        private readonly Func<T, Task> _place;
        private readonly Func<T, Task> _clear;
        private bool _isPlaced;
        private T _value;

        public ActionChannel(Func<T, Task> place, Func<T, Task> clear = null)
        {
            _place = place;
            _clear = clear;
        }

        public Task PlaceAction(T value)
        {
            _value = value;
            _isPlaced = true;
            return _place(value);
        }

        public Task TryClearAction()
        {
            if (!_isPlaced)
            {
                return Task.CompletedTask;
            }

            _isPlaced = false;
            return _clear?.Invoke(_value) ?? Task.CompletedTask;
        }
    }
}
