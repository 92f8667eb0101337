/*
 * Static helpers fill the sender, reply-to, recipients, subject and plain-text body of a
 * System.Net.Mail MailMessage in a chosen character encoding. Display names and subjects are
 * turned into MIME encoded words: the charset name in upper case plus the Base64 of the text's
 * bytes in that encoding. Each setter has one overload that reads MailEncoding from the
 * SELRIVANSettings object returned by CalviMex.CreateInstance and one that takes the encoding name
 * directly. The Text variants first pass a comma- or semicolon-separated list through
 * GetAddressText, which encodes names written around an angle-bracketed address, then add each
 * piece to the message.
 */
using System;
using System.Net.Mail;
using System.Text;
using System.IO;
using SELRIVAN.Common.SELRIVANSetting;

namespace SELRIVAN.Common.CalviMex
{
    /// <summary>
    /// メール共通クラス
    /// </summary>
    public class SELRIVANMailCommon
    {
        /// <summary>
        /// Encoded-word pattern, where {0} is the charset name and {1} the Base64 text. With
        /// charset utf-8 the result reads =?UTF-8?B?&lt;base64&gt;?=.
        /// </summary>
        private const string FROMFORMAT_VALUE = "=?{0}?B?{1}?=";
        /// <summary>
        /// Same pattern as FROMFORMAT_VALUE, kept as a separate constant for the subject.
        /// </summary>
        private const string SUBJECTFORMAT_VALUE = "=?{0}?B?{1}?=";

        /// <summary>
        /// アドレスを変換する
        /// </summary>
        /// <param name="addressText">アドレス</param>
        /// <returns>変換後のアドレス</returns>
        public static string GetAddressText(string addressText)
        {
            // The encoding comes from the settings object, so its MailEncoding must name an
            // encoding that Encoding.GetEncoding accepts.
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            return GetAddressText(addressText, selrivanSetting.MailEncoding);
        }
        
        /// <summary>
        /// アドレスを変換する
        /// </summary>
        /// <param name="addressText">アドレス</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <returns>変換後のアドレス</returns>
        public static string GetAddressText(string addressText, string encodingText)
        {
            string rtnText = string.Empty;
            // The name is lower-cased for the lookup and upper-cased again inside the encoded
            // word. An unknown name makes Encoding.GetEncoding throw ArgumentException.
            encodingText = encodingText.ToLower();
            Encoding enc = Encoding.GetEncoding(encodingText);

            // The list is split on ',' first and each part on ';', so both separators may be
            // mixed. Every piece is handled on its own and appended to the result through
            // CalviMex.SetConma.
            string[] addresses1 = addressText.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string sAddress in addresses2)
                {
                    // A piece counts as name plus address only if its first '<' comes before its
                    // first '>'. Anything else, such as a bare address, is passed through
                    // unchanged.
                    if (
                        (sAddress.IndexOf("<") != -1)
                        && (sAddress.IndexOf(">") != -1)
                        && (sAddress.IndexOf("<") < sAddress.IndexOf(">"))
                    )
                    {
                        // "氏名"<mailaddress>となっているパターン
                        string mailaddress = sAddress.Substring(sAddress.IndexOf("<") + 1, sAddress.IndexOf(">") - sAddress.IndexOf("<") - 1).Trim();
                        string in1 = string.Empty;
                        // A '<' at index 0 means nothing precedes the address, so in1 stays empty
                        // and no encoded word is put in front.
                        if (sAddress.IndexOf("<") > 0)
                        {
                            in1 = sAddress.Substring(0, sAddress.IndexOf("<")).Trim();

                            byte[] bts1 = enc.GetBytes(in1);
                            in1 = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts1));
                        }
                        string in2 = string.Empty;
                        // Text after '>' is encoded separately. When nothing but blanks follows
                        // '>', in2 stays empty.
                        if (sAddress.Substring(sAddress.IndexOf(">") + 1).Trim().Length > 0)
                        {
                            in2 = sAddress.Substring(sAddress.IndexOf(">") + 1, sAddress.Length - sAddress.IndexOf(">") - 1).Trim();

                            byte[] bts2 = enc.GetBytes(in2);
                            in2 = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts2));
                        }

                        // The pieces are joined without spaces. "Name <addr>" becomes the encoded
                        // name followed directly by <addr>, plus any encoded text that came after
                        // '>'.
                        mailaddress = in1 + "<" + mailaddress + ">" + in2;
                        
                        // カンマをセット
                        rtnText = CalviMex.SetConma(rtnText, mailaddress);
                    }
                    else
                    {
                        // カンマをセット
                        rtnText = CalviMex.SetConma(rtnText, sAddress);
                    }
                }
            }
            // 戻り値を返す
            return rtnText;
        }

        /// <summary>
        /// SMTPメールのReplyToに値をセットする
        /// </summary>
        /// <param name="mailReplyTo">ReplyTo</param>
        /// <param name="displayName">表示名</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailReplyTo(string mailReplyTo, string displayName, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailReplyTo(mailReplyTo, displayName, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのReplyToに値をセットする
        /// </summary>
        /// <param name="mailReplyTo">ReplyTo</param>
        /// <param name="displayName">表示名</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailReplyTo(string mailReplyTo, string displayName, string encodingText, MailMessage message)
        {
            // A null or empty address skips everything, including the encoding lookup. Otherwise
            // displayName must not be null, because Encoding.GetBytes throws ArgumentNullException
            // on a null string.
            if (!string.IsNullOrEmpty(mailReplyTo))
            {
                encodingText = encodingText.ToLower();
                Encoding enc = Encoding.GetEncoding(encodingText);
                byte[] bts = enc.GetBytes(displayName);
                string replyTo = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
                // The display name reaches MailAddress already in encoded-word form. An empty
                // display name still gives an encoded word with empty Base64 text.
                message.ReplyTo = new MailAddress(mailReplyTo, replyTo);
            }
        }

        /// <summary>
        /// SMTPメールのReplyToにテキスト形式で値セットする
        /// </summary>
        /// <param name="mailReplyTo">ReplyTo</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailReplyToText(string mailReplyTo, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailReplyToText(mailReplyTo, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのReplyToにテキスト形式で値セットする
        /// </summary>
        /// <param name="mailReplyTo">ReplyTo</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailReplyToText(string mailReplyTo, string encodingText, MailMessage message)
        {
            // The list is rebuilt by GetAddressText and split again on the same separators. Empty
            // pieces, for example from a trailing comma, are skipped.
            string sAddress = GetAddressText(mailReplyTo, encodingText);
            string[] addresses1 = sAddress.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string replyTo in addresses2)
                {
                    if (!string.IsNullOrEmpty(replyTo))
                    {
                        // ReplyTo holds a single address, so each assignment replaces the previous
                        // one and the last non-empty piece remains. A piece MailAddress cannot
                        // parse throws FormatException.
                        message.ReplyTo = new MailAddress(replyTo);
                    }
                }
            }
        }

        /// <summary>
        /// SMTPメールのFromに値をセットする
        /// </summary>
        /// <param name="mailFrom">From</param>
        /// <param name="displayName">表示名</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailFrom(string mailFrom, string displayName, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailFrom(mailFrom, displayName, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのFromに値をセットする
        /// </summary>
        /// <param name="mailFrom">From</param>
        /// <param name="displayName">表示名</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailFrom(string mailFrom, string displayName, string encodingText, MailMessage message)
        {
            // Same rules as the ReplyTo setter: the address is required, and the display name is
            // encoded with the chosen encoding before MailAddress sees it.
            if (!string.IsNullOrEmpty(mailFrom))
            {
                encodingText = encodingText.ToLower();
                Encoding enc = Encoding.GetEncoding(encodingText);
                byte[] bts = enc.GetBytes(displayName);
                string from = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
                message.From = new MailAddress(mailFrom, from);
            }
        }

        /// <summary>
        /// SMTPメールのFromにテキストで値セットする
        /// </summary>
        /// <param name="mailFrom">From</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailFromText(string mailFrom, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailFromText(mailFrom, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのFromにテキストで値セットする
        /// </summary>
        /// <param name="mailFrom">From</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailFromText(string mailFrom, string encodingText, MailMessage message)
        {
            string sAddress = GetAddressText(mailFrom, encodingText);
            string[] addresses1 = sAddress.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string from in addresses2)
                {
                    if (!string.IsNullOrEmpty(from))
                    {
                        // From holds one address, so when the list has several pieces, each
                        // replaces the one before and the last piece wins.
                        message.From = new MailAddress(from);
                    }
                }
            }
        }

        /// <summary>
        /// SMTPメールのToに値をセットする
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="displayName">表示名</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailTo(string mailTo, string displayName, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailTo(mailTo, displayName, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのToに値をセットする
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="displayName">表示名</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailTo(string mailTo, string displayName, string encodingText, MailMessage message)
        {
            if (!string.IsNullOrEmpty(mailTo))
            {
                encodingText = encodingText.ToLower();
                Encoding enc = Encoding.GetEncoding(encodingText);
                byte[] bts = enc.GetBytes(displayName);
                string to = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
                // To is a collection, so each call adds a recipient and repeated calls build up
                // the list instead of replacing it.
                message.To.Add(new MailAddress(mailTo, to));
            }
        }

        /// <summary>
        /// SMTPメールのToにテキストで値セットする
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailToText(string mailTo, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailToText(mailTo, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのToにテキストで値セットする
        /// </summary>
        /// <param name="mailTo">To</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailToText(string mailTo, string encodingText, MailMessage message)
        {
            string sAddress = GetAddressText(mailTo, encodingText);
            string[] addresses1 = sAddress.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string to in addresses2)
                {
                    if (!string.IsNullOrEmpty(to))
                    {
                        // Each non-empty piece becomes its own recipient. If MailAddress cannot
                        // parse a piece, it throws FormatException, the loop stops, and pieces
                        // added before it stay on the message.
                        message.To.Add(new MailAddress(to));
                    }
                }
            }
        }

        /// <summary>
        /// SMTPメールのCCに値をセットする
        /// </summary>
        /// <param name="mailCC">CC</param>
        /// <param name="displayName">表示名</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailCC(string mailCC, string displayName, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailCC(mailCC, displayName, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのCCに値をセットする
        /// </summary>
        /// <param name="mailCC">CC</param>
        /// <param name="displayName">表示名</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailCC(string mailCC, string displayName, string encodingText, MailMessage message)
        {
            if (!string.IsNullOrEmpty(mailCC))
            {
                encodingText = encodingText.ToLower();
                Encoding enc = Encoding.GetEncoding(encodingText);
                byte[] bts = enc.GetBytes(displayName);
                string cs = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
                // Recipients build up in message.CC. The display name is encoded exactly as for
                // To.
                message.CC.Add(new MailAddress(mailCC, cs));
            }
        }

        /// <summary>
        /// SMTPメールのCCにテキストで値セットする
        /// </summary>
        /// <param name="mailCC">CC</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailCCText(string mailCC, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailCCText(mailCC, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのCCにテキストで値セットする
        /// </summary>
        /// <param name="mailCC">CC</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailCCText(string mailCC, string encodingText, MailMessage message)
        {
            string sAddress = GetAddressText(mailCC, encodingText);
            string[] addresses1 = sAddress.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string cc in addresses2)
                {
                    if (!string.IsNullOrEmpty(cc))
                    {
                        // Same splitting as the To variant. Every non-empty piece is added to
                        // message.CC, and a piece that cannot be parsed throws FormatException.
                        message.CC.Add(new MailAddress(cc));
                    }
                }
            }
        }

        /// <summary>
        /// SMTPメールのBccに値をセットする
        /// </summary>
        /// <param name="mailBCC">BCC</param>
        /// <param name="displayName">表示名</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailBcc(string mailBCC, string displayName, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailBcc(mailBCC, displayName, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのBccに値をセットする
        /// </summary>
        /// <param name="mailBCC">BCC</param>
        /// <param name="displayName">表示名</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailBcc(string mailBCC, string displayName, string encodingText, MailMessage message)
        {
            if (!string.IsNullOrEmpty(mailBCC))
            {
                encodingText = encodingText.ToLower();
                Encoding enc = Encoding.GetEncoding(encodingText);
                byte[] bts = enc.GetBytes(displayName);
                string bcc = string.Format(FROMFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
                // Recipients build up in message.Bcc, with the display name encoded as for To and
                // CC.
                message.Bcc.Add(new MailAddress(mailBCC, bcc));
            }
        }

        /// <summary>
        /// SMTPメールのBccにテキストで値セットする
        /// </summary>
        /// <param name="mailBCC">BCC</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailBccText(string mailBCC, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetMailBccText(mailBCC, selrivanSetting.MailEncoding, message);
        }

        /// <summary>
        /// SMTPメールのBccにテキストで値セットする
        /// </summary>
        /// <param name="mailBCC">BCC</param>
        /// <param name="encodingText">encoding文字列</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailBccText(string mailBCC, string encodingText, MailMessage message)
        {
            string sAddress = GetAddressText(mailBCC, encodingText);
            string[] addresses1 = sAddress.Split(new Char[] { ',' });
            foreach (string address in addresses1)
            {
                string[] addresses2 = address.Split(new Char[] { ';' });
                foreach (string bcc in addresses2)
                {
                    if (!string.IsNullOrEmpty(bcc))
                    {
                        // Same splitting as the To and CC variants, adding each non-empty piece to
                        // message.Bcc.
                        message.Bcc.Add(new MailAddress(bcc));
                    }
                }
            }
        }
        /// <summary>
        /// SMTPメールのSubjectに値をセットする
        /// </summary>
        /// <param name="subject">Subject</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetMailSubject(string subject, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            // In the subject and body setters the message comes before the encoding name, unlike
            // in the address setters.
            SetMailSubject(subject, message, selrivanSetting.MailEncoding);
        }

        /// <summary>
        /// SMTPメールのSubjectに値をセットする
        /// </summary>
        /// <param name="subject">Subject</param>
        /// <param name="message">メッセージオブジェクト</param>
        /// <param name="encodingText">encoding文字列</param>
        public static void SetMailSubject(string subject, MailMessage message, string encodingText)
        {
            encodingText = encodingText.ToLower();
            Encoding enc = Encoding.GetEncoding(encodingText);
            // The whole subject becomes one encoded word with no line folding. An empty subject
            // gives an encoded word with empty text, and a null subject throws in GetBytes.
            byte[] bts = enc.GetBytes(subject);
            string sub = string.Format(SUBJECTFORMAT_VALUE, encodingText.ToUpper(), Convert.ToBase64String(bts));
            message.Subject = sub;
        }

        /// <summary>
        /// SMTPメールのBodyに値をセットする
        /// </summary>
        /// <param name="body">body</param>
        /// <param name="message">メッセージオブジェクト</param>
        public static void SetPlainTextMailBody(string body, MailMessage message)
        {
            SELRIVANSettings selrivanSetting = (SELRIVANSettings)CalviMex.CreateInstance("SELRIVANSettings");
            SetPlainTextMailBody(body, message, selrivanSetting.MailEncoding);
        }

        /// <summary>
        /// SMTPメールのBodyに値をセットする
        /// </summary>
        /// <param name="body">body</param>
        /// <param name="message">メッセージオブジェクト</param>
        /// <param name="encodingText">encoding文字列</param>
        public static void SetPlainTextMailBody(string body, MailMessage message, string encodingText)
        {
            encodingText = encodingText.ToLower();
            Encoding enc = Encoding.GetEncoding(encodingText);
            // The body goes out through an alternate view rather than Body. Its bytes are in the
            // chosen encoding, and the charset parameter names that encoding in lower case.
            byte[] bts = enc.GetBytes(body);
            // The stream is not disposed here because the view needs it when the message is
            // written.
            MemoryStream stream = new MemoryStream(bts);
            AlternateView view = null;
            view = new AlternateView(stream, new System.Net.Mime.ContentType("text/plain;charset=" + encodingText));
            // SevenBit sends the bytes without Base64 or quoted-printable. The chosen encoding
            // must therefore produce only 7-bit bytes for the body to arrive unchanged.
            view.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
            // Each call adds another view, so calling this twice leaves two plain-text views on
            // the message.
            message.AlternateViews.Add(view);
            // Body is cleared so the text is carried only by the alternate view.
            message.Body = string.Empty;
        }
    }
}
