/*
 * Argument type that accepts any token; only the count rules in
 * TcpIncomingPacketProtocol.CheckArguments limit it.
 */
namespace TELDEVIA.Fusion.TcpServer.Args
{
    public class StringTcpArgument : TcpArgument
    {
        public override bool IsWithinBounds(string argument, out string response)
        {
            response = "OK";
            return true;
        }

        public override string GetHelpText()
        {
            return "Str: " + Description;
        }
    }
}
