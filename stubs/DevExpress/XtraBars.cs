// Stand-in for the DevExpress ribbon that the main window uses: it shows each page group of the
// selected page with its linked items as buttons, and a click raises the item's ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItem
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; } = -1;
        public RibbonItemStyles RibbonStyle { get; set; }
        public event ItemClickEventHandler ItemClick;

        internal void PerformClick(object sender)
        {
            ItemClick?.Invoke(sender, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles
    {
        Default,
        Large,
        SmallWithText,
        SmallWithoutText,
        All
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Above,
        Below,
        Hidden
    }

    public class RibbonPage
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageGroup
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool AllowTextClipping { get; set; } = true;
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
    }

    /// <summary>
    /// Docked at the top of the form, below the controls that the form places over it.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int AnchoBoton = 64;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
        }

        public string ApplicationButtonText { get; set; }
        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public object Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public RibbonPage SelectedPage { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Lays out the page's name, then its groups side by side, each as wide as its buttons; a
        /// group with no buttons, or that may not clip its caption, is as wide as its caption.
        /// </summary>
        public void EndInit()
        {
            Controls.Clear();
            if (SelectedPage == null)
            {
                return;
            }
            Controls.Add(new Label { Text = SelectedPage.Text, Location = new Point(4, 2), AutoSize = true });
            int x = 2;
            foreach (RibbonPageGroup grupo in SelectedPage.Groups)
            {
                int ancho = grupo.ItemLinks.Count * (AnchoBoton + 2) + 6;
                if (!grupo.AllowTextClipping || grupo.ItemLinks.Count == 0)
                {
                    ancho = System.Math.Max(ancho, TextRenderer.MeasureText(grupo.Text, Font).Width + 12);
                }
                GroupBox caja = new GroupBox { Text = grupo.Text, Location = new Point(x, 18), Size = new Size(ancho, Height - 20) };
                for (int i = 0; i < grupo.ItemLinks.Count; i++)
                {
                    BarItem item = grupo.ItemLinks[i];
                    Button boton = new Button { Text = item.Caption, Name = item.Name, Location = new Point(4 + i * (AnchoBoton + 2), 18), Size = new Size(AnchoBoton, caja.Height - 24) };
                    boton.Click += (s, e) => item.PerformClick(this);
                    caja.Controls.Add(boton);
                }
                Controls.Add(caja);
                x += ancho + 2;
            }
        }
    }
}
