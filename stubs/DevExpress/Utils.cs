// Stand-in for the DevExpress WinForms suite: appearances, image options and the image
// collection (DevExpress.Utils), the look and feel (DevExpress.LookAndFeel) and unit conversion
// (DevExpress.Office.Utils), built over WinForms and System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Colours and font of one part of a control. With an owner, each value set is applied to
    /// that control at once; without one, the values are only kept.
    /// </summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor;
        private Color foreColor;
        private Color linkColor;
        private Font font;

        public AppearanceObject()
        {
        }

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
        }

        public Color BackColor
        {
            get => backColor;
            set
            {
                backColor = value;
                if (owner != null)
                    owner.BackColor = value;
            }
        }

        public Color ForeColor
        {
            get => foreColor;
            set
            {
                foreColor = value;
                if (owner != null)
                    owner.ForeColor = value;
            }
        }

        public Color LinkColor
        {
            get => linkColor;
            set
            {
                linkColor = value;
                if (owner is LinkLabel link)
                    link.LinkColor = value;
            }
        }

        public Font Font
        {
            get => font;
            set
            {
                font = value;
                if (owner != null)
                    owner.Font = value;
            }
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseLinkColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>
    /// The image of a button or bar item; the owner is told of each new image.
    /// </summary>
    public class ImageOptions
    {
        private readonly Action<Image> changed;
        private Image image;

        public ImageOptions(Action<Image> changed = null)
        {
            this.changed = changed;
        }

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                changed?.Invoke(value);
            }
        }
    }

    /// <summary>
    /// The images of an image collection as a resource holds them.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly Image[] images;

        public ImageCollectionStreamer(params Image[] images)
        {
            this.images = images ?? new Image[0];
        }

        internal Image[] Images => images;
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private ImageCollectionStreamer imageStream;

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public ImageCollectionStreamer ImageStream
        {
            get => imageStream;
            set
            {
                imageStream = value;
                Images.Load(value?.Images ?? new Image[0]);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ImageCollectionImages
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public Image this[int index] => images[index];

        public void SetKeyName(int index, string name)
        {
            keys[index] = name;
        }

        internal void Load(Image[] loaded)
        {
            images.Clear();
            keys.Clear();
            images.AddRange(loaded);
            keys.AddRange(new string[loaded.Length]);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    /// <summary>
    /// The skin of the application (Default) or of one control; a control that sets no skin of
    /// its own follows the application's.
    /// </summary>
    public class UserLookAndFeel
    {
        private string skinName;

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel { SkinName = "DevExpress Style" };

        public string SkinName
        {
            get => skinName ?? Default.SkinName;
            set => skinName = value;
        }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Office.Utils
{
    public static class Units
    {
        /// <summary>
        /// Documents are measured in three-hundredths of an inch.
        /// </summary>
        public static int HundredthsOfInchToDocuments(int value) => value * 3;
    }
}
