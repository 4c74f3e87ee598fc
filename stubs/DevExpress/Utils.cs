// Stand-in for the DevExpress utility classes that the forms use (DevExpress is a commercial suite
// that no registry here serves). No art is shipped: the image collection keeps what it is given.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// The images of the designer's resource stream, which is not shipped.
    /// </summary>
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Size ImageSize { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageList Images { get; } = new ImageList();
        public void BeginInit() { }
        public void EndInit() { }

        public class ImageList : List<Image>
        {
            public Dictionary<int, string> Keys { get; } = new Dictionary<int, string>();

            public void SetKeyName(int index, string name)
            {
                Keys[index] = name;
            }
        }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}
