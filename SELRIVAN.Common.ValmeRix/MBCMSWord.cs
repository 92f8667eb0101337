using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SELRIVAN.Common.ValmeRix
{
    public class MBCMSWord
    {

        /// <summary>
        /// Values mirror Word's own constants and travel as plain numbers through late binding, so
        /// they must not be renumbered.
        /// </summary>
        public enum WdConstants
        {
            //
            // 要約:
            //     Specifies that op is to detect the page number andfile name and select the appropriate
            //     data from the specified file.
            wdAutoPosition = 0,
            //
            // 要約:
            //     Specifies backward motion or selection.
            wdBackward = -1073741823,
            //
            // 要約:
            //     The Application object belongs to Microsoft Word. Use this constant with system functions
            //     that support the creator code of the locator ('NMTB(Microsoft)Word'), for example,
            //     to locate relative path names that were saved on a Macintosh computer.
            wdCreatorCode = 1297307460,
            //
            // 要約:
            //     Specifies that the first instance of SpecialPanes should be returned.
            wdFirst = 1,
            //
            // 要約:
            //     Specifies forward motion or selection.
            wdForward = 1073741823,
            //
            // 要約:
            //     Specifies that the option being defined should be toggled.
            wdToggle = 99999998,
            //
            // 要約:
            //     Specifies that there is no value for this option and that the option has not
            //     been selected.
            wdUndefined = 99999999
        }

        /// <summary>
        /// Used for Find.Wrap. The numeric value is what Word receives.
        /// </summary>
        public enum WdFindWrap
        {
            //
            // 要約:
            //     Displays a prompt asking whether to continue the search from the beginning, the
            //     end, or the original selection.
            wdFindAsk = 2,
            //
            // 要約:
            //     Continues a find-and-replace operation beyond the beginning or end of the find
            //     range.
            wdFindContinue = 1,
            //
            // 要約:
            //     Stops the find-and-replace beyond the end of the find range.
            wdFindStop = 0
        }

        public enum WdReplace
        {
            //
            // 要約:
            //     Replaces all occurrences.
            wdReplaceAll = 2,
            //
            // 要約:
            //     Nothing is replaced.
            wdReplaceNone = 0,
            //
            // 要約:
            //     Replaces only the first occurrence found.
            wdReplaceOne = 1
        }

        public enum WdSelectionType
        {
            //
            // 要約:
            //     No selection (the wdNoSelection constant is the same as the wdNoSelection constant
            //     in the Microsoft Word macro language).
            wdNoSelection = 0,
            //
            // 要約:
            //     A block selection.
            wdSelectionBlock = 6,
            //
            // 要約:
            //     A column selection.
            wdSelectionColumn = 4,
            //
            // 要約:
            //     A frame selection.
            wdSelectionFrame = 3,
            //
            // 要約:
            //     Characters in an inline shape.
            wdSelectionInlineShape = 7,
            //
            // 要約:
            //     An insertion point.
            wdSelectionIP = 1,
            //
            // 要約:
            //     A normal text selection.
            wdSelectionNormal = 2,
            //
            // 要約:
            //     A table row selection.
            wdSelectionRow = 5,
            //
            // 要約:
            //     Characters in a shape.
            wdSelectionShape = 8
        }

        /// <summary>
        /// The numbers follow Word's revision type values and must keep them.
        /// </summary>
        public enum WdRevisionType
        {
            //
            // 要約:
            //     No revision.
            wdNoRevision = 0,
            //
            // 要約:
            //     Revision conflicted with another revision.
            wdRevisionConflict = 7,
            //
            // 要約:
            //     Deleted text.
            wdRevisionDelete = 2,
            //
            // 要約:
            //     The result of displaying a field (new).
            wdRevisionDisplayField = 5,
            //
            // 要約:
            //     Inserted text.
            wdRevisionInsert = 1,
            //
            // 要約:
            //     Paragraph number change.
            wdRevisionParagraphNumber = 4,
            //
            // 要約:
            //     Paragraph property change.
            wdRevisionParagraphProperty = 10,
            //
            // 要約:
            //     Formatting change.
            wdRevisionProperty = 3,
            //
            // 要約:
            //     Conflicting paragraph insert and delete.
            wdRevisionReconcile = 6,
            //
            // 要約:
            //     Replacement of text.
            wdRevisionReplace = 9,
            //
            // 要約:
            //     Section property change.
            wdRevisionSectionProperty = 12,
            //
            // 要約:
            //     Style change.
            wdRevisionStyle = 8,
            //
            // 要約:
            //     Style definition change.
            wdRevisionStyleDefinition = 13,
            //
            // 要約:
            //     Table property change.
            wdRevisionTableProperty = 11
        }

        public object CreateWordObject()
        {
            // Each call starts a separate Word instance. Pair it with QuitWordObject so that
            // instance is shut down.
            return Interaction.CreateObject("Word.Application");
        }

        public object GetWordObject()
        {
            // Attaches to a Word instance that is already running rather than starting one. It
            // fails when none is running.
            return Interaction.GetObject(null, "Word.Application");
        }


        public object GetName(object document)
        {
            return Conversions.ToString(NewLateBinding.LateGet(document, null, "Name", new object[] { }, null, null, null));
        }

        public object GetSelection(object document)
        {
            return NewLateBinding.LateGet(document, null, "Selection", new object[] { }, null, null, null);
        }

        public WdSelectionType GetSelectionType(object selection)
        {
            // The raw Type value is cast without a range check. A number Word reports outside
            // WdSelectionType passes through as an unnamed enum value.
            return (WdSelectionType)Conversions.ToInteger(NewLateBinding.LateGet(selection, null, "Type", new object[] { }, null, null, null));
        }

        public void SetVisible(object application, bool value)
        {
            NewLateBinding.LateSet(application, null, "Visible", new object[] { value }, null, null);
        }

        public void QuitWordObject(object application)
        {
            // Quit is called without arguments, so Word's default handling of unsaved documents
            // applies.
            NewLateBinding.LateCall(application, null, "Quit", new object[] {}, null, null, null, true);
        }

        public object OpenDocument(object application, string fileName, bool read = false)
        {
            object documents = NewLateBinding.LateGet(application, null, "Documents", new object[] { }, null, null, null);
            object returnValue;
            object[] argsOpen = new object[] {read, fileName};
            bool[] copyBackOpen = new bool[] {true, true};
            // Late binding takes named arguments from the front of the array, so read binds to
            // ReadOnly and fileName, the remaining positional value, becomes the first parameter.
            // Swapping the two array entries would pass the flag as the file name.
            object document = NewLateBinding.LateGet(documents, null, "Open", argsOpen, new string[] {"ReadOnly"}, null, copyBackOpen);
            if (copyBackOpen[1]) fileName = Conversions.ToString(argsOpen[1]);
            if (copyBackOpen[0]) read = Conversions.ToBoolean(argsOpen[0]);
            returnValue = document;
            try
            {
                // Only the Documents collection reference is released here. The returned document
                // stays live and belongs to the caller. A failed release is swallowed, so the
                // opened document is still returned.
                Marshal.ReleaseComObject(documents);
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        public object GetActiveDocument(object application)
        {
            return NewLateBinding.LateGet(application, null, "ActiveDocument", new object[] { }, null, null, null);
        }

        public void SetTrackRevisions(object document, bool trackRevisions)
        {
            // TrackRevisions only records later edits. ShowRevisions separately controls whether
            // marked changes are displayed.
            NewLateBinding.LateSet(document, null, "TrackRevisions", new object[] { trackRevisions }, null, null);
        }

        public void SetShowRevisions(object document, bool showRevisions)
        {
            NewLateBinding.LateSet(document, null, "ShowRevisions", new object[] { showRevisions }, null, null);
        }

        public object GetContent(object document)
        {
            return NewLateBinding.LateGet(document, null, "Content", new object[] { }, null, null, null);
        }

        public object GetAllRange(object document)
        {
            // The range runs from position 0 to the Characters count minus one, which leaves out
            // the final paragraph mark. Count arrives as a late-bound object, so the subtraction
            // goes through Operators.SubtractObject. With 120 characters, End is 119.
            return NewLateBinding.LateGet(document, null, "Range", new object[] {
                0,
                Operators.SubtractObject(NewLateBinding.LateGet(NewLateBinding.LateGet(document, null, "Characters", new object[] { }, null, null, null), null, "Count", new object[] { }, null, null, null), 1)
            }, new string[] { 
                "Start",
                "End"
            }, null, null);
        }

        public object GetText(object content)
        {
            return NewLateBinding.LateGet(content, null, "Text", new object[] { }, null, null, null);
        }

        public void SaveDocument(object document)
        {
            NewLateBinding.LateCall(document, null, "Save", new object[] { }, null, null, null, true);
        }

        public void SaveDocumentAs(object document, string fileName)
        {
            object[] argsSaveAs = new object[] { fileName };
            bool[] copyBackSaveAs = new bool[] { true };
            // The single argument is passed by name, so it binds to the SaveAs file-name parameter
            // regardless of position.
            NewLateBinding.LateCall(document, null, "SaveAs", argsSaveAs, new string[] { "fileName" }, null, copyBackSaveAs, true);
            if (copyBackSaveAs[0]) fileName = Conversions.ToString(argsSaveAs[0]);
        }

        public void CloseDocument(object document)
        {
            // Close is called without arguments, so Word decides what happens to unsaved changes.
            NewLateBinding.LateCall(document, null, "Close", new object[] { }, null, null, null, true);
        }

        public void ReplaceTextJP(object application, object selection, string searchText, string replaceText, object checkHighlight = null, bool replaceAll = false)
        {
            // Find and Replacement formatting are both cleared first. Otherwise criteria left on
            // the selection's Find from an earlier search would narrow the matches or restyle the
            // replacement.
            NewLateBinding.LateCall(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
            NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Replacement", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
            // A null checkHighlight sets no highlight criterion. Any other value is handed to
            // Find.Highlight unchanged.
            if (checkHighlight != null)
            {
                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Highlight", new object[] { checkHighlight }, null, null, false, true);;
            }
            // Find is kept in a local only to shorten the setters. The settings land on the
            // selection's Find and persist after this reference is dropped.
            object find = NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null);
            NewLateBinding.LateSetComplex(find, null, "Text", new object[] { searchText }, null, null, false, true);;
            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(find, null, "Replacement", new object[] { }, null, null, null), null, "Text", new object[] { replaceText }, null, null, false, true);;
            NewLateBinding.LateSetComplex(find, null, "Forward", new object[] { true }, null, null, false, true);
            if (replaceAll)
            {
                NewLateBinding.LateSetComplex(find, null, "Wrap", new object[] { WdFindWrap.wdFindContinue }, null, null, false, true);
            }
            else
            {
                NewLateBinding.LateSetComplex(find, null, "Wrap", new object[] { WdFindWrap.wdFindStop }, null, null, false, true);
            }
            // Format must be true for the Highlight criterion to count. It stays true even when no
            // highlight was set.
            NewLateBinding.LateSetComplex(find, null, "Format", new object[] { true }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchCase", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchWholeWord", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchByte", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchSoundsLike", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchWildcards", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchAllWordForms", new object[] { false }, null, null, false, true);
            // This variant turns MatchFuzzy on and MatchAllWordForms off. ReplaceTextEN does the
            // opposite, and every other option is set the same in both.
            NewLateBinding.LateSetComplex(find, null, "MatchFuzzy", new object[] { true }, null, null, false, true);
            find = null;
            // Execute always passes wdReplaceAll, whatever replaceAll says. replaceAll only picks
            // Wrap above, which decides whether the search goes past the end of the find range.
            // Find is fetched again here and still carries the settings made above.
            NewLateBinding.LateCall(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Execute", new object[] { WdReplace.wdReplaceAll }, new string[] { "Replace" }, null, null, true);
        }

        public void ReplaceTextEN(object application, object selection, string searchText, string replaceText, object checkHighlight = null, bool replaceAll = false)
        {
            NewLateBinding.LateCall(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
            if (checkHighlight != null)
            {
                // The order differs from ReplaceTextJP, but Highlight here is set on Find, which
                // Replacement.ClearFormatting leaves alone.
                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Highlight", new object[] { checkHighlight }, null, null, false, true);;
            }
            NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Replacement", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
            object find = NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null);
            NewLateBinding.LateSetComplex(find, null, "Text", new object[] { searchText }, null, null, false, true);;
            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(find, null, "Replacement", new object[] { }, null, null, null), null, "Text", new object[] { replaceText }, null, null, false, true);;
            NewLateBinding.LateSetComplex(find, null, "Forward", new object[] { true }, null, null, false, true);
            if (replaceAll)
            {
                NewLateBinding.LateSetComplex(find, null, "Wrap", new object[] { WdFindWrap.wdFindContinue }, null, null, false, true);
            }
            else
            {
                NewLateBinding.LateSetComplex(find, null, "Wrap", new object[] { WdFindWrap.wdFindStop }, null, null, false, true);
            }
            NewLateBinding.LateSetComplex(find, null, "Format", new object[] { true }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchCase", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchWholeWord", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchByte", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchSoundsLike", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchWildcards", new object[] { false }, null, null, false, true);
            NewLateBinding.LateSetComplex(find, null, "MatchFuzzy", new object[] { false }, null, null, false, true);
            // This is the reverse of ReplaceTextJP: MatchAllWordForms is on and MatchFuzzy is off.
            NewLateBinding.LateSetComplex(find, null, "MatchAllWordForms", new object[] { true }, null, null, false, true);
            find = null;
            // As in ReplaceTextJP, wdReplaceAll is always passed and Wrap alone reflects
            // replaceAll.
            NewLateBinding.LateCall(NewLateBinding.LateGet(selection, null, "Find", new object[] { }, null, null, null), null, "Execute", new object[] { WdReplace.wdReplaceAll }, new string[] { "Replace" }, null, null, true);
        }
    }
}
