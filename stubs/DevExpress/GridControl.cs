// Stand-in for the DevExpress XtraGrid control (each view shown by a WinForms DataGridView), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Each view in this stub shows itself through a child control docked to fill the grid. The
    /// DevExpress GridControl instead draws its views itself.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        readonly InfoCollection available = new InfoCollection();
        readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
        readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        readonly GridLevelNode levelTree = new GridLevelNode();
        readonly ControlNavigator navigator = new ControlNavigator();
        BaseView mainView, defaultView;
        object dataSource;
        string dataMember = "";
        int initCount;

        public GridControl()
        {
            Size = new Size(400, 200);
            RegisterAvailableViewsCore(available);
            MainView = defaultView = CreateDefaultView();
        }

        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
            collection.Add(new LayoutViewInfoRegistrator());
        }

        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator reg = available[name];
            if (reg == null) throw new ArgumentException("Unknown view: " + name);
            BaseView view = reg.CreateView(this);
            view.ViewInfo = reg.CreateViewInfo(view);
            view.Handler = reg.CreateHandler(view);
            return view;
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value || value == null) return;
                if (mainView != null) { Controls.Remove(mainView.Display); if (mainView == defaultView) viewCollection.Remove(mainView); }
                mainView = value;
                mainView.GridControl = this;
                if (!viewCollection.Contains(value)) viewCollection.Add(value);
                Control d = mainView.Display;
                d.Dock = DockStyle.Fill;
                Controls.Add(d);
                Rebind();
            }
        }

        public BaseView FocusedView { get { return mainView != null ? mainView.FocusedDetailOrSelf() : null; } }
        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }

        // The main view and the detail views opened under it.
        public ICollection Views
        {
            get { ArrayList l = new ArrayList(); if (mainView != null) mainView.CollectViews(l); return l; }
        }

        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public GridLevelNode LevelTree { get { return levelTree; } }
        public ControlNavigator EmbeddedNavigator { get { return navigator; } }

        [AttributeProvider(typeof(IListSource)), RefreshProperties(RefreshProperties.Repaint)]
        public object DataSource { get { return dataSource; } set { if (dataSource == value) return; dataSource = value; Rebind(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Rebind(); } }

        internal BindingContext ViewBindingContext
        {
            get { return BindingContext ?? (ownContext ?? (ownContext = new BindingContext())); }
        }
        BindingContext ownContext;

        void Rebind()
        {
            if (initCount > 0 || mainView == null) return;
            // A data source still in its designer initialization (a BindingSource before EndInit) is bound once it is initialized.
            ISupportInitializeNotification source = dataSource as ISupportInitializeNotification;
            if (source != null && !source.IsInitialized) { source.Initialized -= SourceInitialized; source.Initialized += SourceInitialized; return; }
            Control d = mainView.Display;
            if (d.Parent != this) { foreach (Control c in new ArrayList(Controls)) Controls.Remove(c); d.Dock = DockStyle.Fill; Controls.Add(d); }
            mainView.BindTo(dataSource, dataMember, ViewBindingContext);
        }

        void SourceInitialized(object sender, EventArgs e) { Rebind(); }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Rebind(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Views.Base.ColumnView v = mainView as Views.Base.ColumnView; if (v != null) v.Grid.Focus(); }
        protected override void OnTabStopChanged(EventArgs e) { base.OnTabStopChanged(e); Views.Base.ColumnView v = mainView as Views.Base.ColumnView; if (v != null) v.Grid.TabStop = TabStop; }

        internal GridLevelNode FindLevel(BaseView template) { return template == mainView ? levelTree : levelTree.Find(template); }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0 && --initCount == 0) Rebind(); }
    }

    /// <summary>
    /// This navigator only holds a Name and is never added to the grid's controls. In DevExpress
    /// the embedded navigator is a visible bar of record buttons, shown when UseEmbeddedNavigator
    /// is set.
    /// </summary>
    public class ControlNavigator { public string Name { get; set; } }

    public class ViewRepositoryCollection : CollectionBase
    {
        public int Add(BaseView v) { return List.Add(v); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) if (!List.Contains(v)) List.Add(v); }
        public bool Contains(BaseView v) { return List.Contains(v); }
        public void Remove(BaseView v) { List.Remove(v); }
    }

    // A level of the master-detail tree: the relation to follow and the view that shows its rows.
    public class GridLevelNode
    {
        readonly GridLevelNodeCollection nodes = new GridLevelNodeCollection();
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get { return nodes; } }
        internal GridLevelNode Find(BaseView template)
        {
            foreach (GridLevelNode n in nodes) { if (n.LevelTemplate == template) return n; GridLevelNode f = n.Find(template); if (f != null) return f; }
            return null;
        }
    }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public new void AddRange(IEnumerable<GridLevelNode> nodes) { base.AddRange(nodes); }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    public class BaseInfoRegistrator
    {
        public virtual string ViewName { get { return "BaseView"; } }
        public virtual BaseView CreateView(GridControl grid) { throw new NotSupportedException(); }
        /// <summary>
        /// The view info and handler built here store nothing about the view, since their
        /// constructors are empty. In DevExpress these objects compute the view's layout and
        /// process its mouse and keyboard input.
        /// </summary>
        public virtual Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view) { return new Views.Base.ViewInfo.BaseViewInfo(view); }
        public virtual Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view) { return new Views.Base.Handler.BaseViewHandler(view); }
    }
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }
        public override BaseView CreateView(GridControl grid) { return new Views.Grid.GridView(grid); }
        public override Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view) { return new Views.Grid.ViewInfo.GridViewInfo(view as Views.Grid.GridView); }
        public override Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view) { return new Views.Grid.Handler.GridHandler(view as Views.Grid.GridView); }
    }
    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new Views.BandedGrid.BandedGridView(grid); }
    }
    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new Views.BandedGrid.AdvBandedGridView(grid); }
        public override Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view) { return new Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo(view as Views.BandedGrid.AdvBandedGridView); }
        public override Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view) { return new Views.BandedGrid.Handler.AdvBandedGridHandler(view as Views.BandedGrid.AdvBandedGridView); }
    }
    public class LayoutViewInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "LayoutView"; } }
        public override BaseView CreateView(GridControl grid) { return new Views.Layout.LayoutView(grid); }
        public override Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view) { return new Views.Layout.ViewInfo.LayoutViewInfo(view as Views.Layout.LayoutView); }
        public override Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view) { return new Views.Layout.Handler.LayoutViewHandler(view as Views.Layout.LayoutView); }
    }

    public class InfoCollection : CollectionBase
    {
        public void Add(BaseInfoRegistrator reg)
        {
            for (int i = 0; i < List.Count; i++) if (((BaseInfoRegistrator)List[i]).ViewName == reg.ViewName) { List[i] = reg; return; }
            List.Add(reg);
        }
        public BaseInfoRegistrator this[string viewName]
        {
            get { foreach (BaseInfoRegistrator r in List) if (r.ViewName == viewName) return r; return null; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo { public class BaseViewInfo { public BaseViewInfo(BaseView view) { } } }
namespace DevExpress.XtraGrid.Views.Base.Handler { public class BaseViewHandler { public BaseViewHandler(BaseView view) { } } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo : Base.ViewInfo.BaseViewInfo { public GridViewInfo(Grid.GridView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler : Base.Handler.BaseViewHandler { public GridHandler(Grid.GridView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : Grid.ViewInfo.GridViewInfo { public BandedGridViewInfo(BandedGridView view) : base(view) { } }
    public class AdvBandedGridViewInfo : BandedGridViewInfo { public AdvBandedGridViewInfo(AdvBandedGridView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.BandedGrid.Handler
{
    public class BandedGridHandler : Grid.Handler.GridHandler { public BandedGridHandler(BandedGridView view) : base(view) { } }
    public class AdvBandedGridHandler : BandedGridHandler { public AdvBandedGridHandler(AdvBandedGridView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewInfo : Base.ViewInfo.BaseViewInfo { public LayoutViewInfo(LayoutView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.Layout.Handler
{
    public class LayoutViewHandler : Base.Handler.BaseViewHandler { public LayoutViewHandler(LayoutView view) : base(view) { } }
}
