// Stand-in for Microsoft Word's automation objects, found by Interaction.CreateObject("Word.Application").
// Own code written from the callers' late-bound use (ValmeRix MBCMSWord); only the members they call.
// A document is a plain text file (UTF-8): Open reads its text, Save/SaveAs write the text back. There is no
// formatting, so revisions are only flags and a Find with a Highlight criterion matches nothing.
// Find.Execute(Replace) replaces in the whole text (as from an insertion point at the start; Wrap has no effect).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Office.Word
{
    [ProgId("Word.Application")]
    public class Application
    {
        internal readonly List<Document> Open = new List<Document>();
        public bool Visible { get; set; }
        public Documents Documents { get { return new Documents(this); } }

        public Document ActiveDocument
        {
            get
            {
                if (Open.Count == 0) throw new COMException("No document is open.");
                return Open[Open.Count - 1];
            }
        }

        public Selection Selection { get { return ActiveDocument.Selection; } }

        public void Quit()
        {
            Open.Clear();
        }
    }

    public class Documents
    {
        readonly Application app;
        internal Documents(Application app) { this.app = app; }

        public Document Open(object FileName, object ReadOnly = null)
        {
            string path = Path.GetFullPath(Convert.ToString(FileName));
            var d = new Document(app, path, File.ReadAllText(path), ReadOnly != null && Convert.ToBoolean(ReadOnly));
            app.Open.Add(d);
            return d;
        }
    }

    public class Document
    {
        readonly Application app;
        internal string Text;
        public string FullName { get; private set; }
        public bool ReadOnly { get; private set; }
        public bool TrackRevisions { get; set; }
        public bool ShowRevisions { get; set; }
        public Selection Selection { get; private set; }

        internal Document(Application app, string path, string text, bool readOnly)
        {
            this.app = app; FullName = path; Text = text; ReadOnly = readOnly; Selection = new Selection(this);
        }

        public string Name { get { return Path.GetFileName(FullName); } }
        public Range Content { get { return new Range(this, 0, Text.Length); } }
        public Characters Characters { get { return new Characters(this); } }

        public Range Range(object Start = null, object End = null)
        {
            int s = Start == null ? 0 : Convert.ToInt32(Start), e = End == null ? Text.Length : Convert.ToInt32(End);
            return new Range(this, Math.Max(0, Math.Min(s, Text.Length)), Math.Max(0, Math.Min(e, Text.Length)));
        }

        public void Save()
        {
            if (ReadOnly) throw new COMException("The document is read-only: " + FullName);
            File.WriteAllText(FullName, Text, new UTF8Encoding(false));
        }

        public void SaveAs(object FileName)
        {
            FullName = Path.GetFullPath(Convert.ToString(FileName));
            ReadOnly = false;
            Save();
        }

        /// <summary>Closes without saving (the stand-in never prompts).</summary>
        public void Close()
        {
            app.Open.Remove(this);
        }
    }

    public class Range
    {
        readonly Document doc;
        readonly int start, end;
        internal Range(Document doc, int start, int end) { this.doc = doc; this.start = start; this.end = Math.Max(start, end); }
        public string Text { get { return doc.Text.Substring(start, end - start); } }
    }

    /// <summary>Word counts the final paragraph mark that ends every document; the stand-in's text leaves it implicit.</summary>
    public class Characters
    {
        readonly Document doc;
        internal Characters(Document doc) { this.doc = doc; }
        public int Count { get { return doc.Text.Length + 1; } }
    }

    /// <summary>An insertion point at the start of the document (wdSelectionIP).</summary>
    public class Selection
    {
        readonly Document doc;
        internal Selection(Document doc) { this.doc = doc; Find = new Find(doc); }
        public int Type { get { return 1; } }
        public Find Find { get; private set; }
    }

    public class Replacement
    {
        public string Text { get; set; }
        public void ClearFormatting() { }
    }

    public class Find
    {
        readonly Document doc;
        internal Find(Document doc) { this.doc = doc; Replacement = new Replacement(); }
        public Replacement Replacement { get; private set; }
        public string Text { get; set; }
        public bool Forward { get; set; } = true;
        public int Wrap { get; set; }
        public bool Format { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool MatchByte { get; set; }
        public bool MatchSoundsLike { get; set; }
        public bool MatchWildcards { get; set; }
        public bool MatchAllWordForms { get; set; }
        public bool MatchFuzzy { get; set; }
        public int Highlight { get; set; }

        public void ClearFormatting() { Highlight = 0; }

        /// <summary>Replace: 0 none (find only), 1 the first match, 2 all. Returns whether anything matched.</summary>
        public bool Execute(object Replace = null)
        {
            if (string.IsNullOrEmpty(Text) || (Format && Highlight != 0)) return false;
            if (MatchWildcards) throw new NotSupportedException("The stand-in does not search with Word wildcards.");
            string pattern = Regex.Escape(Text);
            if (MatchWholeWord) pattern = @"\b" + pattern + @"\b";
            var re = new Regex(pattern, MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            if (!re.IsMatch(doc.Text)) return false;
            int mode = Replace == null ? 0 : Convert.ToInt32(Replace);
            string by = (Replacement.Text ?? "").Replace("$", "$$");
            if (mode == 2) doc.Text = re.Replace(doc.Text, by);
            else if (mode == 1) doc.Text = re.Replace(doc.Text, by, 1);
            return true;
        }
    }
}
