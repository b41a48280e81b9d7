/*
 * Wraps a value and raises change events when it is assigned. Value notifies only when the new
 * value differs by object.Equals, while ForcedValue always stores and notifies. Both setters fire
 * the obsolete parameterless event first and the parameterised one second. The implicit conversion
 * lets the wrapper be read as a plain T, and converting a null wrapper throws.
 */
using System;

namespace Assets.Scripts.Common.Helpers
{
    public class NotifiableValue<T>
    {
        private T value;

        public event Action<NotifiableValue<T>> ParametrizedValueChanged;

        [Obsolete]
        public event Action ValueChanged;

        public NotifiableValue(T initialValue)
        {
            // The value is assigned through Value, but no handler can be subscribed yet, so
            // construction never raises an event.
            Value = initialValue;
        }

        public T Value
        {
            get { return value; }
            set
            {
                // Static Equals treats two nulls as equal and otherwise uses the runtime type's
                // Equals, so assigning an equal value is silently ignored.
                if (!Equals(this.value, value))
                {
                    this.value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged();
                    }
                    if (ParametrizedValueChanged != null)
                    {
                        ParametrizedValueChanged(this);
                    }
                }
            }
        }

        public T ForcedValue
        {
            get { return value; }
            set
            {
                this.value = value;
                if (ValueChanged != null)
                {
                    ValueChanged();
                }
                if (ParametrizedValueChanged != null)
                {
                    ParametrizedValueChanged(this);
                }
            }
        }

        public static implicit operator T(NotifiableValue<T> notifiableValue)
        {
            return notifiableValue.Value;
        }
    }
}
