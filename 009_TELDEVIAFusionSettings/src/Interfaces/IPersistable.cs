/*
 * Contract for an object that holds a value and exchanges changes with a SettingsOption through
 * Bind.
 */
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Settings.Interfaces
{
  public interface IPersistable
  {
    void UpdateValue(object value);
    event ObjectHandler ValueChangedEvent;
    object GetValue();
    void OnValueChanged(object value);
  }
}
