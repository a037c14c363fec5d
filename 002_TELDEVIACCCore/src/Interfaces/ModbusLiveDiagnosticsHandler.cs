/*
 * Callback signature that delivers Modbus live diagnostics as an array of strings.
 */
using System;


namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void ModbusLiveDiagnosticsHandler(String[] modbusLiveDiagnostics);
}
