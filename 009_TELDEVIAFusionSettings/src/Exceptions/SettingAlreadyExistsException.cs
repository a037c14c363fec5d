/*
 * Exception raised when a second option with an already-registered key is added; the key becomes
 * the message.
 */
using System;

namespace TELDEVIA.Fusion.Settings.Exceptions
{
  public class SettingAlreadyExistsException : Exception
  {
    public SettingAlreadyExistsException(string settingKey) : base(settingKey)
    {
    }
  }
}
