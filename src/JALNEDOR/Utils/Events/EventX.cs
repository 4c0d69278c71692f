/*
 * Wraps a private multicast delegate in four event classes that take zero to three arguments, all
 * built the same way. Listeners join through AddListener or the + operator and leave through
 * RemoveListener or the - operator. The operators change the instance they are given and return
 * it, so `e += cb` keeps the same object. AddOnce wraps a listener in a closure that unsubscribes
 * itself on its first call. Invoke calls the chain in the order listeners were added and does
 * nothing when the chain is empty.
 */
namespace JALNEDOR.Utils.Events
{
    public class EventX
    {
        /// <summary>
        /// The name is only stored and exposed through EventName; nothing in these classes reads
        /// it.
        /// </summary>
        public EventX(string EventName = "event")
        {
            this.EventName = EventName;
        }

        public string EventName { get; private set; }

        private event Callback OnEvent;

        /// <summary>
        /// The operand must not be null, since the listener is added through it; the returned
        /// reference is that same instance.
        /// </summary>
        public static EventX operator +(EventX e, Callback c)
        {
            e.AddListener(c);
            return e;
        }

        public static EventX operator -(EventX e, Callback c)
        {
            e.RemoveListener(c);
            return e;
        }

        /// <summary>
        /// Yields the chain as it stands now, or null when there are no listeners; delegates are
        /// immutable, so later adds or removes do not change what was returned.
        /// </summary>
        public static implicit operator Callback(EventX e)
        {
            return e.OnEvent;
        }

        /// <summary>
        /// Adding the same delegate twice makes it run twice per Invoke; returning this lets calls
        /// be chained.
        /// </summary>
        public EventX AddListener(Callback listener)
        {
            if (OnEvent == null)
            {
                OnEvent = listener;
            }
            else
            {
                OnEvent += listener;
            }
            return this;
        }

        /// <summary>
        /// Removes the last matching entry from the chain. A listener that was never added leaves
        /// the chain unchanged, and removing the only one sets it back to null.
        /// </summary>
        public void RemoveListener(Callback listener)
        {
            OnEvent -= listener;
        }

        /// <summary>
        /// The stored delegate is the wrapper, not listener, so RemoveListener(listener) cannot
        /// cancel it before it fires; the returned event allows chaining.
        /// </summary>
        public EventX AddOnce(Callback listener)
        {
            // Declared first as null so the lambda can refer to itself when unsubscribing.
            Callback added = null;
            added = () => {
                // Removing before calling means a listener that invokes this event again is not
                // rerun. The chain already being invoked was fixed when Invoke started, so the
                // others in it still run.
                RemoveListener(added);
                listener();
            };
            return AddListener(added);
        }

        /// <summary>
        /// Listeners run in the order they were added; an exception from one stops the rest for
        /// this call.
        /// </summary>
        public void Invoke()
        {
            if (OnEvent != null)
                OnEvent();
        }
    }
    /// <summary>
    /// Same pattern as EventX with one argument, passed unchanged to each listener.
    /// </summary>
    public class EventX<T>
    {
        public EventX(string EventName = "event")
        {
            this.EventName = EventName;
        }

        public string EventName { get; private set; }

        private event Callback<T> OnEvent;

        public static EventX<T> operator +(EventX<T> e, Callback<T> c)
        {
            e.AddListener(c);
            return e;
        }

        public static EventX<T> operator -(EventX<T> e, Callback<T> c)
        {
            e.RemoveListener(c);
            return e;
        }

        public static implicit operator Callback<T>(EventX<T> e)
        {
            return e.OnEvent;
        }

        public EventX<T> AddListener(Callback<T> listener)
        {
            if (OnEvent == null)
            {
                OnEvent = listener;
            }
            else
            {
                OnEvent += listener;
            }
            return this;
        }

        public void RemoveListener(Callback<T> listener)
        {
            OnEvent -= listener;
        }

        public EventX<T> AddOnce(Callback<T> listener)
        {
            Callback<T> added = null;
            // Forwards the argument after unsubscribing, as in the version without arguments.
            added = (x) => {
                RemoveListener(added);
                listener(x);
            };
            return AddListener(added);
        }

        public void Invoke(T param1)
        {
            if (OnEvent != null)
                OnEvent(param1);
        }
    }

    /// <summary>
    /// Two-argument form of the same pattern.
    /// </summary>
    public class EventX<T, U>
    {
        public EventX(string EventName = "event")
        {
            this.EventName = EventName;
        }

        public string EventName { get; private set; }

        private event Callback<T, U> OnEvent;

        public static EventX<T, U> operator +(EventX<T, U> e, Callback<T, U> c)
        {
            e.AddListener(c);
            return e;
        }

        public static EventX<T, U> operator -(EventX<T, U> e, Callback<T, U> c)
        {
            e.RemoveListener(c);
            return e;
        }

        public static implicit operator Callback<T, U>(EventX<T, U> e)
        {
            return e.OnEvent;
        }

        public EventX<T, U> AddListener(Callback<T, U> listener)
        {
            if (OnEvent == null)
            {
                OnEvent = listener;
            }
            else
            {
                OnEvent += listener;
            }
            return this;
        }

        public void RemoveListener(Callback<T, U> listener)
        {
            OnEvent -= listener;
        }

        public EventX<T, U> AddOnce(Callback<T, U> listener)
        {
            Callback<T, U> added = null;
            added = (x, y) => {
                RemoveListener(added);
                listener(x, y);
            };
            return AddListener(added);
        }

        public void Invoke(T param1, U param2)
        {
            if (OnEvent != null)
                OnEvent(param1, param2);
        }
    }
    /// <summary>
    /// Three-argument form; the arguments reach listeners in the order they were given to Invoke.
    /// </summary>
    public class EventX<T, U, V>
    {
        public EventX(string EventName = "event")
        {
            this.EventName = EventName;
        }

        public string EventName { get; private set; }

        private event Callback<T, U, V> OnEvent;

        public static EventX<T, U, V> operator +(EventX<T, U, V> e, Callback<T, U, V> c)
        {
            e.AddListener(c);
            return e;
        }

        public static EventX<T, U, V> operator -(EventX<T, U, V> e, Callback<T, U, V> c)
        {
            e.RemoveListener(c);
            return e;
        }

        public static implicit operator Callback<T, U, V>(EventX<T, U, V> e)
        {
            return e.OnEvent;
        }

        public EventX<T, U, V> AddListener(Callback<T, U, V> listener)
        {
            if (OnEvent == null)
            {
                OnEvent = listener;
            }
            else
            {
                OnEvent += listener;
            }
            return this;
        }

        public void RemoveListener(Callback<T, U, V> listener)
        {
            OnEvent -= listener;
        }

        public EventX<T, U, V> AddOnce(Callback<T, U, V> listener)
        {
            Callback<T, U, V> added = null;
            added = (x, y, z) => {
                RemoveListener(added);
                listener(x, y, z);
            };
            return AddListener(added);
        }

        public void Invoke(T param1, U param2, V param3)
        {
            if (OnEvent != null)
                OnEvent(param1, param2, param3);
        }
    }
}
