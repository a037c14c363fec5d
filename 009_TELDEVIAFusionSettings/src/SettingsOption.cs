/*
 * A single named setting with a factory default, serialized with Newtonsoft under "key",
 * "FactoryDefault" and "value". Each real change raises ValueChangedEvent with the new value. The
 * managers use this event to request a save, and Bind uses it to mirror the value into an
 * IPersistable object.
 */
using Newtonsoft.Json;

using TELDEVIA.Fusion.Core.Interfaces;

using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Settings
{
  public sealed class SettingsOption
  {
    /// <summary>
    /// Both FactoryDefault and the starting value take defaultValue; the Value assignment runs the
    /// setter, but no handlers are attached yet.
    /// </summary>
    public SettingsOption(string key, object defaultValue)
    {
      Key = key;
      FactoryDefault = defaultValue;
      Value = defaultValue;
    }

    [JsonProperty("key")]
    public string Key { get; set; }

    [JsonProperty("FactoryDefault")]
    public object FactoryDefault { get; set; }

    [JsonProperty("value")]
    public object Value
    {
      get
      {
        return _value;
      }

      set
      {
        // Equals is called on the current value, so a null current value counts as different from
        // anything, and assigning null twice raises the event twice. For example, with "en-US"
        // stored, assigning "en-US" again is silent, while "de-DE" raises the event.
        if ((_value == null) || !_value.Equals(value))
        {
          _value = value;
          OnValueChanged();
        }
      }
    }

    public void UpdateValue(object value)
    {
      Value = value;
    }

    /// <summary>
    /// Raises the change event without changing the value, pushing the current value to subscribers
    /// again; the managers treat this as a save request.
    /// </summary>
    public void ResetToCurrentValue()
    {
      OnValueChanged();
    }

    public event ObjectHandler ValueChangedEvent;
    /// <summary>
    /// Subscribes in both directions, then pushes this option's value into the object. If the
    /// object echoes back the same value, the setter's equality check stops the event, which ends
    /// the round trip.
    /// </summary>
    public void Bind(IPersistable objectToBind)
    {
      ValueChangedEvent += objectToBind.UpdateValue;
      objectToBind.ValueChangedEvent += UpdateValue;

      objectToBind.UpdateValue(Value);
    }

    private void OnValueChanged()
    {
      ValueChangedEvent?.Invoke(Value);
    }
    private object _value;
  }
}
