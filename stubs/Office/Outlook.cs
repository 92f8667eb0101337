// Stand-in for Microsoft Outlook's automation objects, found by Interaction.CreateObject("Outlook.Application").
// Own code written from the callers' late-bound use (ValmeRix MBCMSOutlook); only the members they call.
// Nothing is sent or shown: Display records the mail item in Application.Displayed (a test can read it there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Office.Outlook
{
    [ProgId("Outlook.Application")]
    public class Application
    {
        /// <summary>Every mail item whose Display was called, through any stand-in instance.</summary>
        public static readonly List<MailItem> Displayed = new List<MailItem>();

        /// <summary>Only olMailItem (0) is offered.</summary>
        public object CreateItem(object ItemType)
        {
            if (Convert.ToInt32(ItemType) != 0) throw new NotSupportedException("The stand-in creates mail items (0) only.");
            return new MailItem();
        }
    }

    public class MailItem
    {
        public string SenderEmailAddress { get; set; }
        public string ReplyTo { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void Display()
        {
            lock (Application.Displayed) Application.Displayed.Add(this);
        }
    }

    public class Attachments
    {
        /// <summary>Full paths of the files attached.</summary>
        public readonly List<string> Files = new List<string>();

        public void Add(object Source)
        {
            string path = Path.GetFullPath(Convert.ToString(Source));
            if (!File.Exists(path)) throw new COMException("Cannot find this file: " + path);
            Files.Add(path);
        }
    }
}
