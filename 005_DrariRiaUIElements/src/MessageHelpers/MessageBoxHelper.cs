/*
 * Shows a Windows Forms message box whose buttons and icon both come from one MessageType value.
 * The two-argument PopMessage forwards to the three-argument one. That overload looks up the
 * buttons and the icon separately, then returns the user's choice as a DialogResult.
 */
using System.Windows.Forms;

namespace DrariRia.UIElements.MessageHelpers
{
    public class MessageBoxHelper
    {
        /// <summary>
        /// Always uses "DrariRia" as the dialog title.
        /// </summary>
        public static DialogResult PopMessage(string messageContent, MessageType msgType)
        {
            return PopMessage(messageContent, "DrariRia", msgType);
        }

        /// <summary>
        /// Only Query offers Yes and No. Information, Warning and Error show OK alone, so a caller
        /// that tests for DialogResult.Yes gets it only with Query.
        /// </summary>
        public static DialogResult PopMessage(string messageContent, string Title, MessageType msgType)
        {
            return MessageBox.Show(messageContent, Title, GetMsgBoxButtons(msgType), GetMsgBoxIcon(msgType));
        }

        private static MessageBoxButtons GetMsgBoxButtons(MessageType msgType)
        {
            // OK is the default, so a MessageType value not listed in the switch still gets an OK
            // button.
            MessageBoxButtons msgButton = MessageBoxButtons.OK;

            switch (msgType)
            {
                case MessageType.Information:
                    msgButton = MessageBoxButtons.OK;
                    break;
                case MessageType.Warning:
                    msgButton = MessageBoxButtons.OK;
                    break;
                case MessageType.Error:
                    msgButton = MessageBoxButtons.OK;
                    break;
                case MessageType.Query:
                    msgButton = MessageBoxButtons.YesNo;
                    break;
            }  
         
            return msgButton;

        }
        private static MessageBoxIcon GetMsgBoxIcon(MessageType msgType)
        {
            // Any value not handled below shows no icon.
            MessageBoxIcon msggIcon = MessageBoxIcon.None;
            switch (msgType)
            {
                case MessageType.Information:
                    // Asterisk shows the standard information icon.
                    msggIcon = MessageBoxIcon.Asterisk;
                    break;
                case MessageType.Warning:
                    msggIcon = MessageBoxIcon.Warning;
                    break;
                case MessageType.Error:
                    msggIcon = MessageBoxIcon.Error;
                    break;
                case MessageType.Query:
                    msggIcon = MessageBoxIcon.Question;
                    break;
            }
            return msggIcon;
        }
    }
}
