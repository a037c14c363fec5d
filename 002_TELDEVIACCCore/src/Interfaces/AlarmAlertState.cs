/*
 * Alarm levels: Normal is 0, then Action, then Alert.
 */
using System;

namespace TELDEVIA.CC.Core.Interfaces
{
    public enum AlarmAlertState
    {
        Normal,
        Action,
        Alert,
    }
}
