/*
 * Builds and shows an Outlook mail item through late-bound COM calls, so no Outlook interop
 * assembly is needed at compile time. A caller first creates the application, then asks it for a
 * mail item, sets address, subject and body properties on that item, adds any attachments, and
 * finally calls Display. Each method takes an object returned by an earlier call and names the
 * Outlook member as a string, so a wrong object or member name fails only at run time.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SELRIVAN.Common.ValmeRix
{
    public class MBCMSOutlook
    {

        public object CreateOutlookObject()
        {
            return Interaction.CreateObject("Outlook.Application");
        }

        /// <summary>
        /// The returned item is the object the setters, AddAttachment and Display below expect.
        /// </summary>
        public object CreateMailItem(object application)
        {
            return NewLateBinding.LateGet(application, null, "CreateItem", new object[] { 0 }, null, null, null);
        }

        /// <summary>
        /// Each setter writes the string unchanged, replacing any earlier value of that property.
        /// </summary>
        public void SetSenderEmailAddress(object mailItem, string address)
        {
            NewLateBinding.LateSet(mailItem, null, "SenderEmailAddress", new object[] { address }, null, null);
        }

        public void SetMailReplyTo(object mailItem, string address)
        {
            NewLateBinding.LateSet(mailItem, null, "ReplyTo", new object[] { address }, null, null);
        }

        public void SetMailTo(object mailItem, string address)
        {
            NewLateBinding.LateSet(mailItem, null, "To", new object[] { address }, null, null);
        }

        public void SetMailCC(object mailItem, string address)
        {
            NewLateBinding.LateSet(mailItem, null, "CC", new object[] { address }, null, null);
        }

        public void SetMailBCC(object mailItem, string address)
        {
            NewLateBinding.LateSet(mailItem, null, "BCC", new object[] { address }, null, null);
        }

        public void SetMailSubject(object mailItem, string content)
        {
            NewLateBinding.LateSet(mailItem, null, "Subject", new object[] { content }, null, null);
        }

        public void SetMailBody(object mailItem, string content)
        {
            NewLateBinding.LateSet(mailItem, null, "Body", new object[] { content }, null, null);
        }

        public void Display(object objItem)
        {
            // The empty argument array calls Display with no parameters; Outlook's return value is
            // discarded.
            NewLateBinding.LateCall(objItem, null, "Display", new object[] { }, null, null, null, true);
        }

        public void AddAttachment(object mailItem, string fileName)
        {
            // The Attachments collection is fetched again on every call, so repeated calls add
            // several files to the same item.
            object attachments = NewLateBinding.LateGet(mailItem, null, "Attachments", new object[] { }, null, null, null);
            object[] argsAdd = new object[] { fileName };
            bool[] copyBackAdd = new bool[] { true };
            NewLateBinding.LateCall(attachments, null, "Add", argsAdd, null, null, copyBackAdd, true);
            if (copyBackAdd[0]) fileName = Conversions.ToString(argsAdd[0]);
        }

    }

}
