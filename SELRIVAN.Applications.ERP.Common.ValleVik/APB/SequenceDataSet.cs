/*
 * Holds the SELRIVAN_APB_Sequence table as an in-memory DataSet, with typed access to its 21
 * columns and SequenceCode as the primary key. The set builds one typed table in InitClass. The
 * clone and XML read paths call InitVars afterwards, so the cached table and column fields point
 * at the objects actually held in the collections. The table creates SELRIVAN_APB_SequenceRow
 * objects through NewRowFromBuilder, and each row reads and writes its values through the column
 * fields its table caches. Row change and delete notifications are raised again as typed events
 * carrying a SELRIVAN_APB_SequenceRowChangeEvent. The two static schema methods give XmlSerializer
 * a type for the set or the table, and they register the set's schema in the caller's schema set
 * unless their byte check finds a copy already there.
 */
namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("SequenceDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public class SequenceDataSet : DataSet {
        
        /// <summary>
        /// Holds the single numbering-rule table. The table field is a cache of
        /// Tables["SELRIVAN_APB_Sequence"], and every path that changes the table collection has to
        /// refresh it through InitVars.
        /// </summary>
        private SELRIVAN_APB_SequenceDataTable tableSELRIVAN_APB_Sequence;

        /// <summary>
        /// Starts as IncludeSchema, so the serialized form carries the schema and the read paths
        /// rebuild the typed table from it. InitClass assigns the same value again through the
        /// property.
        /// </summary>
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        /// <summary>
        /// Builds the schema between BeginInit and EndInit, then subscribes SchemaChanged to both
        /// collections. Because the subscription comes after InitClass, adding the table during
        /// InitClass reaches no handler. After that, removing a table or relation re-runs InitVars.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SequenceDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        /// <summary>
        /// Rebuilds a set from serialized data. The base call passes false for schema construction,
        /// and InitClass is not run on this path, so the schema and set-level settings come from
        /// the serialized data through one of the branches below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected SequenceDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // Binary form: this branch reads nothing from info itself. InitVars(false) only
            // re-points the set's field at the table in the collection and skips the table's own
            // InitVars. It then subscribes SchemaChanged and returns.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // The XML form stores the schema as a string under the XmlSchema entry of info.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // IncludeSchema: the schema is loaded into a scratch DataSet first, so that the typed
            // table class ends up in this set rather than a plain DataTable of the same name.
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                // If the incoming schema has no table of that name, no typed table is added.
                // InitVars then leaves the set's field null.
                if ((ds.Tables["SELRIVAN_APB_Sequence"] != null)) {
                    // The internal table constructor copies only table-level settings and adds no
                    // columns. The columns arrive through the Merge below, because
                    // MissingSchemaAction.Add lets Merge create columns the target lacks.
                    base.Tables.Add(new SELRIVAN_APB_SequenceDataTable(ds.Tables["SELRIVAN_APB_Sequence"]));
                }
                // Copies the name, prefix, namespace, locale, case rule and constraint setting
                // from the incoming schema, since InitClass has not set them on this path.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // The scratch set was filled by ReadXmlSchema and holds no rows, so this merge
                // moves only schema into this set. The rows come later from GetSerializationData.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // Binds the set's field and the table's column fields to the merged columns.
                // Without this call, the column properties would return null, and every typed row
                // property would fail.
                this.InitVars();
            }
            else {
                // ExcludeSchema: the schema string is read straight into this set, and no InitVars
                // call follows in this branch.
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            // Loads the row data from info once the schema is in place, so the rows land in the
            // columns just created.
            this.GetSerializationData(info, context);
            // Subscribed only after the schema and data are loaded. The table additions above
            // therefore reach no handler.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        /// <summary>
        /// Returns the cached field, not a lookup in Tables. After the table is removed from the
        /// set, SchemaChanged re-runs InitVars, the lookup finds nothing, and this property returns
        /// null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SELRIVAN_APB_SequenceDataTable SELRIVAN_APB_Sequence {
            get {
                return this.tableSELRIVAN_APB_Sequence;
            }
        }
        
        /// <summary>
        /// Backed by _schemaSerializationMode. Clone copies the value to the copy, and the set's
        /// serialization uses this property to choose whether the schema is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Redeclared only to hide the collection from designer code serialization. It returns the
        /// base collection unchanged, as the Relations property below does.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        /// <summary>
        /// Builds the same schema as the public constructor, inside BeginInit and EndInit, but
        /// subscribes no SchemaChanged handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// The copy holds a table object other than the one this set's field caches. InitVars makes
        /// the copy's SELRIVAN_APB_Sequence property return the copy's own table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            SequenceDataSet cln = ((SequenceDataSet)(base.Clone()));
            cln.InitVars();
            // Copied explicitly because the mode is this class's own field, and the copy holds
            // whatever value its construction gave it.
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        /// <summary>
        /// Returning false keeps the designer from writing code for Tables and Relations. The
        /// schema is rebuilt by InitClass instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// Reads the set from XML through XmlSerializer. It reuses the scratch-set approach of the
        /// serialization constructor, but also reads the data in the same pass.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset empties this set. The table removal reaches SchemaChanged, which re-runs
                // InitVars and leaves the cached field null until InitVars runs again at the end
                // of this branch.
                this.Reset();
                DataSet ds = new DataSet();
                // ReadXml on the scratch set reads both the inline schema and the rows, so the
                // Merge below brings rows as well as columns into the typed table.
                ds.ReadXml(reader);
                if ((ds.Tables["SELRIVAN_APB_Sequence"] != null)) {
                    // Same as the serialization constructor: the typed shell gets its columns from
                    // the Merge.
                    base.Tables.Add(new SELRIVAN_APB_SequenceDataTable(ds.Tables["SELRIVAN_APB_Sequence"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // Re-binds the set field and the table's column fields to the merged table.
                this.InitVars();
            }
            else {
                // Without an inline schema, the XML is read against the schema already in this
                // set. The fields are then re-bound in case the read replaced any columns.
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // Writes this set's schema into memory and parses it back into an XmlSchema object. A
            // null encoding lets the writer fall back to UTF-8.
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // Rewinds the stream, which would otherwise be positioned at its end after the write,
            // so the reader sees the whole schema.
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Shorthand for InitVars(true), which also re-binds the table's column fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            // Looks the table up by name and casts it to the typed class. When no table has that
            // name, the field becomes null and the table step below is skipped.
            this.tableSELRIVAN_APB_Sequence = ((SELRIVAN_APB_SequenceDataTable)(base.Tables["SELRIVAN_APB_Sequence"]));
            if ((initTable == true)) {
                if ((this.tableSELRIVAN_APB_Sequence != null)) {
                    this.tableSELRIVAN_APB_Sequence.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            // Runs from the public constructor and InitializeDerivedDataSet. It sets the set-level
            // names and adds one typed table, whose own constructor builds the columns and
            // constraints.
            this.DataSetName = "SequenceDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/SequenceDataSet.xsd";
            // With EnforceConstraints on, the SequenceCode key and the not-null rules are checked
            // as rows are added and edited.
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableSELRIVAN_APB_Sequence = new SELRIVAN_APB_SequenceDataTable();
            base.Tables.Add(this.tableSELRIVAN_APB_Sequence);
        }
        
        /// <summary>
        /// Returning false keeps the designer from writing code for the typed table property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSELRIVAN_APB_Sequence() {
            return false;
        }
        
        /// <summary>
        /// Only Remove actions refresh the field. After a removal, InitVars finds no table and sets
        /// the field to null. Added tables are bound by the explicit InitVars calls in the clone
        /// and read paths.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// XmlSerializer calls this through the XmlSchemaProvider attribute. It returns a complex
        /// type accepting any element in this set's namespace and makes sure the set's full schema
        /// is present in xs. A fresh instance is created only to obtain its namespace and schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            SequenceDataSet ds = new SequenceDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            // The returned type only points at the namespace. The element definitions themselves
            // live in dsSchema, which is why that schema has to end up in xs.
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // When xs already holds schemas for the same target namespace, each one is written out
            // and compared byte by byte with this set's schema. A match returns without adding a
            // second copy.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // Clears s2 before each candidate, so that bytes from the previous schema
                        // do not remain in the comparison.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Only streams of equal length are compared. For example, if s1 and s2 are
                        // both 1200 bytes and first differ at index 37, the loop stops with
                        // s1.Position at 38. That is not 1200, so the next schema is tried.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            // The loop body is empty. The condition reads one byte from each
                            // stream per pass, so the streams advance in step.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Reaching the end of s1 counts as a match, and the type is returned
                            // without adding dsSchema.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // The finally block closes both streams on every exit, including the early
                    // return on a match.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when the namespace was new to xs or no candidate passed the byte check.
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public class SELRIVAN_APB_SequenceDataTable : DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached references to the table's columns. InitClass sets them while creating the
            /// columns, and InitVars re-reads them by name after a clone or deserialization. Every
            /// typed row property reads through these fields, so they have to match the columns
            /// actually in Columns.
            /// </summary>
            private DataColumn columnSequenceCode;
            
            private DataColumn columnSequence;
            
            private DataColumn columnSequenceFormat;
            
            private DataColumn columnSequenceRule;
            
            private DataColumn columnLastIssueDate;
            
            private DataColumn columnProcessOption;
            
            private DataColumn columnActive;
            
            private DataColumn columnOwner;
            
            private DataColumn columnOwnerGroup;
            
            private DataColumn columnPermission;
            
            private DataColumn columnCreateBy;
            
            private DataColumn columnCreateDate;
            
            private DataColumn columnCreateIP;
            
            private DataColumn columnCreateHost;
            
            private DataColumn columnUpdateBy;
            
            private DataColumn columnUpdateDate;
            
            private DataColumn columnUpdateIP;
            
            private DataColumn columnUpdateHost;
            
            private DataColumn columnLockBy;
            
            private DataColumn columnLockDate;
            
            private DataColumn columnLockCode;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceDataTable() {
                // The name is set before the build, so the set's InitVars can find this table as
                // Tables["SELRIVAN_APB_Sequence"].
                this.TableName = "SELRIVAN_APB_Sequence";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SELRIVAN_APB_SequenceDataTable(DataTable table) {
                this.TableName = table.TableName;
                // table.DataSet is dereferenced, so the source table must belong to a DataSet, as
                // the scratch tables of the read paths do. Settings are copied only where they
                // differ from that set. For example, a source table in ja-JP inside an en-US set
                // keeps ja-JP here, while a table matching its set follows whichever set it joins.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by culture name, so two CultureInfo objects with the same
                // name count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied without any comparison.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base restores the columns and rows, and InitVars then binds the column fields to
            /// them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected SELRIVAN_APB_SequenceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property returns its cached field. It is null when no column of that
            /// name exists, for example on a table built by the internal constructor before its
            /// merge.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SequenceCodeColumn {
                get {
                    return this.columnSequenceCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SequenceColumn {
                get {
                    return this.columnSequence;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SequenceFormatColumn {
                get {
                    return this.columnSequenceFormat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SequenceRuleColumn {
                get {
                    return this.columnSequenceRule;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LastIssueDateColumn {
                get {
                    return this.columnLastIssueDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ProcessOptionColumn {
                get {
                    return this.columnProcessOption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActiveColumn {
                get {
                    return this.columnActive;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnerColumn {
                get {
                    return this.columnOwner;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnerGroupColumn {
                get {
                    return this.columnOwnerGroup;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PermissionColumn {
                get {
                    return this.columnPermission;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreateByColumn {
                get {
                    return this.columnCreateBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreateDateColumn {
                get {
                    return this.columnCreateDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreateIPColumn {
                get {
                    return this.columnCreateIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreateHostColumn {
                get {
                    return this.columnCreateHost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UpdateByColumn {
                get {
                    return this.columnUpdateBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UpdateDateColumn {
                get {
                    return this.columnUpdateDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UpdateIPColumn {
                get {
                    return this.columnUpdateIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UpdateHostColumn {
                get {
                    return this.columnUpdateHost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LockByColumn {
                get {
                    return this.columnLockBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LockDateColumn {
                get {
                    return this.columnLockDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LockCodeColumn {
                get {
                    return this.columnLockCode;
                }
            }
            
            /// <summary>
            /// Counts Rows, so rows marked Deleted but not yet accepted are included. The indexer
            /// uses the same positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRow this[int index] {
                get {
                    // The cast holds because NewRowFromBuilder creates only typed rows. An index
                    // outside 0 to Count-1 throws from Rows.
                    return ((SELRIVAN_APB_SequenceRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed counterparts of the base row events. The On... overrides below raise each one
            /// after the matching base event.
            /// </summary>
            public event SELRIVAN_APB_SequenceRowChangeEventHandler SELRIVAN_APB_SequenceRowChanging;
            
            public event SELRIVAN_APB_SequenceRowChangeEventHandler SELRIVAN_APB_SequenceRowChanged;
            
            public event SELRIVAN_APB_SequenceRowChangeEventHandler SELRIVAN_APB_SequenceRowDeleting;
            
            public event SELRIVAN_APB_SequenceRowChangeEventHandler SELRIVAN_APB_SequenceRowDeleted;
            
            /// <summary>
            /// The row must come from NewSELRIVAN_APB_SequenceRow on this table and must not already
            /// belong to a table. Rows.Add applies the key and not-null rules.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSELRIVAN_APB_SequenceRow(SELRIVAN_APB_SequenceRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Takes one value per column. ItemArray assigns them by position, so the parameter and
            /// array order has to match the column order in InitClass. UpdateDate and LockDate are
            /// DateTime parameters here, so this overload always gives them a value. To leave them
            /// DBNull, build the row with NewSELRIVAN_APB_SequenceRow and the setters instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRow AddSELRIVAN_APB_SequenceRow(string SequenceCode, decimal Sequence, string SequenceFormat, string SequenceRule, System.DateTime LastIssueDate, string ProcessOption, bool Active, string Owner, string OwnerGroup, string Permission, string CreateBy, System.DateTime CreateDate, string CreateIP, string CreateHost, string UpdateBy, System.DateTime UpdateDate, string UpdateIP, string UpdateHost, string LockBy, System.DateTime LockDate, string LockCode) {
                SELRIVAN_APB_SequenceRow rowSELRIVAN_APB_SequenceRow = ((SELRIVAN_APB_SequenceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        SequenceCode,
                        Sequence,
                        SequenceFormat,
                        SequenceRule,
                        LastIssueDate,
                        ProcessOption,
                        Active,
                        Owner,
                        OwnerGroup,
                        Permission,
                        CreateBy,
                        CreateDate,
                        CreateIP,
                        CreateHost,
                        UpdateBy,
                        UpdateDate,
                        UpdateIP,
                        UpdateHost,
                        LockBy,
                        LockDate,
                        LockCode};
                // Each value goes through the column's type and length checks when it is assigned.
                // For example, a 51-character SequenceCode exceeds the MaxLength of 50 and raises
                // an exception before the row is added.
                rowSELRIVAN_APB_SequenceRow.ItemArray = columnValuesArray;
                // Rows.Add applies the unique key and not-null rules. With constraints enforced, a
                // SequenceCode already in the table makes the add throw, and the row stays
                // detached.
                this.Rows.Add(rowSELRIVAN_APB_SequenceRow);
                return rowSELRIVAN_APB_SequenceRow;
            }
            
            /// <summary>
            /// Relies on the primary key that Constraint1 sets in InitClass. It returns null when
            /// no row has the code. For example, FindBySequenceCode("A01") returns the row whose
            /// SequenceCode is "A01", compared under the table's CaseSensitive setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRow FindBySequenceCode(string SequenceCode) {
                return ((SELRIVAN_APB_SequenceRow)(this.Rows.Find(new object[] {
                            SequenceCode})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                // Yields rows typed as object, so a foreach over the table has to name
                // SELRIVAN_APB_SequenceRow as the loop variable type to get typed rows.
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                // base.Clone obtains the copy through CreateInstance, so the copy is of this
                // class.
                SELRIVAN_APB_SequenceDataTable cln = ((SELRIVAN_APB_SequenceDataTable)(base.Clone()));
                // Re-binds the copy's fields to the columns the copy ends up holding, rather than
                // leaving them on columns it does not hold.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets base operations such as Clone create this typed class instead of a plain
            /// DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new SELRIVAN_APB_SequenceDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Each name is looked up independently, and a column missing under its name leaves
                // only that field null.
                this.columnSequenceCode = base.Columns["SequenceCode"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnSequenceFormat = base.Columns["SequenceFormat"];
                this.columnSequenceRule = base.Columns["SequenceRule"];
                this.columnLastIssueDate = base.Columns["LastIssueDate"];
                this.columnProcessOption = base.Columns["ProcessOption"];
                this.columnActive = base.Columns["Active"];
                this.columnOwner = base.Columns["Owner"];
                this.columnOwnerGroup = base.Columns["OwnerGroup"];
                this.columnPermission = base.Columns["Permission"];
                this.columnCreateBy = base.Columns["CreateBy"];
                this.columnCreateDate = base.Columns["CreateDate"];
                this.columnCreateIP = base.Columns["CreateIP"];
                this.columnCreateHost = base.Columns["CreateHost"];
                this.columnUpdateBy = base.Columns["UpdateBy"];
                this.columnUpdateDate = base.Columns["UpdateDate"];
                this.columnUpdateIP = base.Columns["UpdateIP"];
                this.columnUpdateHost = base.Columns["UpdateHost"];
                this.columnLockBy = base.Columns["LockBy"];
                this.columnLockDate = base.Columns["LockDate"];
                this.columnLockCode = base.Columns["LockCode"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Columns are added in the order that AddSELRIVAN_APB_SequenceRow's value array
                // depends on.
                this.columnSequenceCode = new DataColumn("SequenceCode", typeof(string), null, System.Data.MappingType.Element);
                // Each new column is added at once, so its position in Columns follows creation
                // order.
                base.Columns.Add(this.columnSequenceCode);
                this.columnSequence = new DataColumn("Sequence", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSequence);
                this.columnSequenceFormat = new DataColumn("SequenceFormat", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSequenceFormat);
                this.columnSequenceRule = new DataColumn("SequenceRule", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSequenceRule);
                this.columnLastIssueDate = new DataColumn("LastIssueDate", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastIssueDate);
                this.columnProcessOption = new DataColumn("ProcessOption", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessOption);
                this.columnActive = new DataColumn("Active", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnActive);
                this.columnOwner = new DataColumn("Owner", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwner);
                this.columnOwnerGroup = new DataColumn("OwnerGroup", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwnerGroup);
                this.columnPermission = new DataColumn("Permission", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPermission);
                this.columnCreateBy = new DataColumn("CreateBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateBy);
                this.columnCreateDate = new DataColumn("CreateDate", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateDate);
                this.columnCreateIP = new DataColumn("CreateIP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateIP);
                this.columnCreateHost = new DataColumn("CreateHost", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateHost);
                this.columnUpdateBy = new DataColumn("UpdateBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateBy);
                this.columnUpdateDate = new DataColumn("UpdateDate", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateDate);
                this.columnUpdateIP = new DataColumn("UpdateIP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateIP);
                this.columnUpdateHost = new DataColumn("UpdateHost", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateHost);
                this.columnLockBy = new DataColumn("LockBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLockBy);
                this.columnLockDate = new DataColumn("LockDate", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLockDate);
                this.columnLockCode = new DataColumn("LockCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLockCode);
                // isPrimaryKey true makes SequenceCode the table's primary key, which
                // FindBySequenceCode and Rows.Find require.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnSequenceCode}, true));
                // SequenceCode is not-null, unique and limited to 50 characters. A row reaching
                // the table with DBNull or a repeated code is rejected.
                this.columnSequenceCode.AllowDBNull = false;
                this.columnSequenceCode.Unique = true;
                this.columnSequenceCode.MaxLength = 50;
                // Sequence, LastIssueDate and Active hold value types and must carry a value.
                // Their row getters therefore cast without any DBNull handling.
                this.columnSequence.AllowDBNull = false;
                this.columnSequenceFormat.MaxLength = 256;
                this.columnSequenceRule.MaxLength = 50;
                this.columnLastIssueDate.AllowDBNull = false;
                // ProcessOption and Permission carry much larger length limits than the other
                // string columns. Permission's limit equals int.MaxValue.
                this.columnProcessOption.MaxLength = 1073741823;
                this.columnActive.AllowDBNull = false;
                // Owner, OwnerGroup, Permission, CreateBy and CreateDate are also not-null. Every
                // column not marked here may stay DBNull and gets Is...Null and Set...Null helpers
                // on the row.
                this.columnOwner.AllowDBNull = false;
                this.columnOwner.MaxLength = 256;
                this.columnOwnerGroup.AllowDBNull = false;
                this.columnOwnerGroup.MaxLength = 256;
                this.columnPermission.AllowDBNull = false;
                this.columnPermission.MaxLength = 2147483647;
                this.columnCreateBy.AllowDBNull = false;
                this.columnCreateDate.AllowDBNull = false;
                // The IP columns allow 40 characters and the host columns 255. These, the UpdateBy
                // column and the lock columns may stay DBNull.
                this.columnCreateIP.MaxLength = 40;
                this.columnCreateHost.MaxLength = 255;
                this.columnUpdateBy.MaxLength = 256;
                this.columnUpdateIP.MaxLength = 40;
                this.columnUpdateHost.MaxLength = 255;
                this.columnLockBy.MaxLength = 50;
                this.columnLockCode.MaxLength = 50;
            }
            
            /// <summary>
            /// Returns a detached row with every column DBNull, since no column sets a default
            /// value. The row joins the table only through AddSELRIVAN_APB_SequenceRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRow NewSELRIVAN_APB_SequenceRow() {
                return ((SELRIVAN_APB_SequenceRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                // Called whenever the table creates a row, so each row in it is a
                // SELRIVAN_APB_SequenceRow.
                return new SELRIVAN_APB_SequenceRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                // Tells the base which row type to use, for example for the row arrays it creates.
                return typeof(SELRIVAN_APB_SequenceRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                // The base RowChanged event fires first, then the typed event with the same row
                // and action.
                base.OnRowChanged(e);
                if ((this.SELRIVAN_APB_SequenceRowChanged != null)) {
                    this.SELRIVAN_APB_SequenceRowChanged(this, new SELRIVAN_APB_SequenceRowChangeEvent(((SELRIVAN_APB_SequenceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                // The same order holds before a change: the base RowChanging event first, then the
                // typed one.
                base.OnRowChanging(e);
                if ((this.SELRIVAN_APB_SequenceRowChanging != null)) {
                    this.SELRIVAN_APB_SequenceRowChanging(this, new SELRIVAN_APB_SequenceRowChangeEvent(((SELRIVAN_APB_SequenceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                // Deleted and Deleting follow the same order: base event first, then the typed
                // event.
                base.OnRowDeleted(e);
                if ((this.SELRIVAN_APB_SequenceRowDeleted != null)) {
                    this.SELRIVAN_APB_SequenceRowDeleted(this, new SELRIVAN_APB_SequenceRowChangeEvent(((SELRIVAN_APB_SequenceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SELRIVAN_APB_SequenceRowDeleting != null)) {
                    this.SELRIVAN_APB_SequenceRowDeleting(this, new SELRIVAN_APB_SequenceRowChangeEvent(((SELRIVAN_APB_SequenceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSELRIVAN_APB_SequenceRow(SELRIVAN_APB_SequenceRow row) {
                // Rows.Remove takes the row out of the table at once instead of marking it
                // Deleted, so no deleted row is left for later change handling. The row's Delete
                // method marks it instead.
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML type used when the table is serialized on its own. It allows an
            /// optional, repeatable element from the XML Schema namespace for the inline schema,
            /// then one required element from the diffgram namespace for the data, plus two fixed
            /// attributes. The schema registration at the end repeats the byte check of
            /// GetTypedDataSetSchema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                SequenceDataSet ds = new SequenceDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // MinOccurs 0 with MaxOccurs decimal.MaxValue lets the schema element be absent or
                // repeat without an upper bound.
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // MinOccurs 1 with no MaxOccurs set makes the data element required exactly once.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // Fixes the namespace attribute to the set's namespace, read from the fresh
                // instance.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                // Fixes the tableTypeName attribute to the typed table's class name.
                attribute2.FixedValue = "SELRIVAN_APB_SequenceDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // As in GetTypedDataSetSchema: when an existing schema matches the set's schema
                // byte for byte, the type is returned without adding anything.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // No matching schema was found, so the set's schema is added to xs before the type
                // is returned.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SELRIVAN_APB_SequenceRow : DataRow {
            
            /// <summary>
            /// Cached once in the constructor. Every property reads its column through this table's
            /// column fields.
            /// </summary>
            private SELRIVAN_APB_SequenceDataTable tableSELRIVAN_APB_Sequence;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SELRIVAN_APB_SequenceRow(DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because, in this code, the constructor is reached only through
                // the typed table's NewRowFromBuilder.
                this.tableSELRIVAN_APB_Sequence = ((SELRIVAN_APB_SequenceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SequenceCode {
                get {
                    // Getters of not-null columns cast directly. On a row still holding DBNull,
                    // such as one straight from NewSELRIVAN_APB_SequenceRow, the cast throws
                    // InvalidCastException unwrapped.
                    return ((string)(this[this.tableSELRIVAN_APB_Sequence.SequenceCodeColumn]));
                }
                set {
                    // Setters go through the row indexer, so type conversion, MaxLength and, for
                    // attached rows, the table's constraints apply at assignment.
                    this[this.tableSELRIVAN_APB_Sequence.SequenceCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Sequence {
                get {
                    // A boxed decimal is unboxed here. The column type is decimal, so stored
                    // values always unbox correctly once set.
                    return ((decimal)(this[this.tableSELRIVAN_APB_Sequence.SequenceColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.SequenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SequenceFormat {
                get {
                    try {
                        // This column allows DBNull. A DBNull value makes the cast fail, and the
                        // InvalidCastException is wrapped in a StrongTypingException whose message
                        // names the table and column. Call IsSequenceFormatNull first to avoid it.
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.SequenceFormatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'SequenceFormat\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.SequenceFormatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SequenceRule {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.SequenceRuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'SequenceRule\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.SequenceRuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastIssueDate {
                get {
                    // Not-null DateTime column, so the getter unboxes without DBNull handling.
                    return ((global::System.DateTime)(this[this.tableSELRIVAN_APB_Sequence.LastIssueDateColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.LastIssueDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProcessOption {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.ProcessOptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'ProcessOption\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.ProcessOptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    // Not-null bool column. An unset value on a new row throws
                    // InvalidCastException from the unboxing.
                    return ((bool)(this[this.tableSELRIVAN_APB_Sequence.ActiveColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.ActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Owner {
                get {
                    return ((string)(this[this.tableSELRIVAN_APB_Sequence.OwnerColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.OwnerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OwnerGroup {
                get {
                    return ((string)(this[this.tableSELRIVAN_APB_Sequence.OwnerGroupColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.OwnerGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Permission {
                get {
                    return ((string)(this[this.tableSELRIVAN_APB_Sequence.PermissionColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.PermissionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreateBy {
                get {
                    return ((string)(this[this.tableSELRIVAN_APB_Sequence.CreateByColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.CreateByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreateDate {
                get {
                    return ((global::System.DateTime)(this[this.tableSELRIVAN_APB_Sequence.CreateDateColumn]));
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.CreateDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreateIP {
                get {
                    try {
                        // Same DBNull wrapping as SequenceFormat. Check IsCreateIPNull before
                        // reading.
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.CreateIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'CreateIP\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.CreateIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreateHost {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.CreateHostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'CreateHost\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.CreateHostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UpdateBy {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.UpdateByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'UpdateBy\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.UpdateByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UpdateDate {
                get {
                    try {
                        // UpdateDate may be DBNull, so reading it without checking
                        // IsUpdateDateNull first can throw StrongTypingException.
                        return ((global::System.DateTime)(this[this.tableSELRIVAN_APB_Sequence.UpdateDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'UpdateDate\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.UpdateDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UpdateIP {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.UpdateIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'UpdateIP\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.UpdateIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UpdateHost {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.UpdateHostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'UpdateHost\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.UpdateHostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LockBy {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.LockByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'LockBy\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.LockByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LockDate {
                get {
                    try {
                        // LockDate may be DBNull, so reading it without checking IsLockDateNull
                        // first can throw StrongTypingException.
                        return ((global::System.DateTime)(this[this.tableSELRIVAN_APB_Sequence.LockDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'LockDate\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.LockDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LockCode {
                get {
                    try {
                        return ((string)(this[this.tableSELRIVAN_APB_Sequence.LockCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'SELRIVAN_APB_Sequence\' にある列 \'LockCode\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSELRIVAN_APB_Sequence.LockCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Is...Null and Set...Null exist only for the columns that allow DBNull; the not-null
            /// columns have none.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSequenceFormatNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.SequenceFormatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSequenceFormatNull() {
                // Writes DBNull through the indexer, raising the same change events as any other
                // assignment.
                this[this.tableSELRIVAN_APB_Sequence.SequenceFormatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSequenceRuleNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.SequenceRuleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSequenceRuleNull() {
                this[this.tableSELRIVAN_APB_Sequence.SequenceRuleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcessOptionNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.ProcessOptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcessOptionNull() {
                this[this.tableSELRIVAN_APB_Sequence.ProcessOptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreateIPNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.CreateIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreateIPNull() {
                this[this.tableSELRIVAN_APB_Sequence.CreateIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreateHostNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.CreateHostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreateHostNull() {
                this[this.tableSELRIVAN_APB_Sequence.CreateHostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateByNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.UpdateByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateByNull() {
                this[this.tableSELRIVAN_APB_Sequence.UpdateByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateDateNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.UpdateDateColumn);
            }
            
            /// <summary>
            /// For the DateTime columns this is the only typed way to clear a value, since their
            /// setters take a DateTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateDateNull() {
                this[this.tableSELRIVAN_APB_Sequence.UpdateDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateIPNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.UpdateIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateIPNull() {
                this[this.tableSELRIVAN_APB_Sequence.UpdateIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateHostNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.UpdateHostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateHostNull() {
                this[this.tableSELRIVAN_APB_Sequence.UpdateHostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLockByNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.LockByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLockByNull() {
                this[this.tableSELRIVAN_APB_Sequence.LockByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLockDateNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.LockDateColumn);
            }
            
            /// <summary>
            /// Like SetUpdateDateNull, this is the typed way to clear the DateTime lock column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLockDateNull() {
                this[this.tableSELRIVAN_APB_Sequence.LockDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLockCodeNull() {
                return this.IsNull(this.tableSELRIVAN_APB_Sequence.LockCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLockCodeNull() {
                this[this.tableSELRIVAN_APB_Sequence.LockCodeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SELRIVAN_APB_SequenceRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds the row and the action, both fixed at construction. The table's On...
            /// overrides create one of these for each typed event they raise.
            /// </summary>
            private SELRIVAN_APB_SequenceRow eventRow;
            
            private DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRowChangeEvent(SELRIVAN_APB_SequenceRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SELRIVAN_APB_SequenceRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Signature shared by the four typed row events on SELRIVAN_APB_SequenceDataTable.
        /// </summary>
        public delegate void SELRIVAN_APB_SequenceRowChangeEventHandler(object sender, SELRIVAN_APB_SequenceRowChangeEvent e);
    }
}
#pragma warning restore 1591
