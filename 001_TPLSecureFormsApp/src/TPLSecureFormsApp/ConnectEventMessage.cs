/*
 * Carries a connection event to its receiver by pairing a ConnectMessageId with the IInstrument it
 * concerns. Both values can be replaced after the message is built.
 */
using TrakProLiteClassLibrary;


namespace TPLSecureFormsApp
{
    public class ConnectEventMessage
    {
        ConnectMessageId messageId;
        IInstrument device;

        public ConnectEventMessage(ConnectMessageId messageId, IInstrument device)
        {
            this.messageId = messageId;
            this.device = device;
        }

        public ConnectMessageId MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }

        public IInstrument Device
        {
            get { return device; }
            set { device = value; }
        }
    }
}
