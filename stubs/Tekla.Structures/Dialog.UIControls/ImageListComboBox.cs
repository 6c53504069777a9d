// Stand-in for the host API (see stubs/README.md): a drop-down list whose items are the images of
// an ImageList (item i is image i); SelectedIndex is the value a dialog binds.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls
{
    public class ImageListComboBox : UserControl
    {
        readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed };
        ImageList images;
        int pending = -1;

        public event EventHandler ImageListComboBoxSelectedIndexChanged;
        public event MouseEventHandler ImageListComboBoxMouseWheel;

        public string DefaultValue { get; set; } = "";
        public Color HoverColor { get; set; }
        public string ToolTipText { get; set; } = "";

        public ImageListComboBox()
        {
            box.DrawItem += (s, e) =>
            {
                e.DrawBackground();
                if (e.Index >= 0 && images != null && e.Index < images.Images.Count) e.Graphics.DrawImage(images.Images[e.Index], e.Bounds.Location);
            };
            box.SelectedIndexChanged += (s, e) => ImageListComboBoxSelectedIndexChanged?.Invoke(this, e);
            box.MouseWheel += (s, e) => ImageListComboBoxMouseWheel?.Invoke(this, e);
            Controls.Add(box);
        }

        public ImageList ImageList
        {
            get => images;
            set
            {
                images = value;
                box.Items.Clear();
                if (value == null) return;
                box.ItemHeight = Math.Min(255, value.ImageSize.Height);
                box.Items.AddRange(Enumerable.Range(0, value.Images.Count).Cast<object>().ToArray());
                if (pending >= 0) SelectedIndex = pending;
            }
        }

        /// <summary>Takes the images the list got after it was given (a designer gives the list before its image stream).</summary>
        void Sync()
        {
            if (images == null || box.Items.Count == images.Images.Count) return;
            ImageList = images;
        }

        protected override void OnCreateControl()
        {
            Sync();
            base.OnCreateControl();
        }

        /// <summary>The chosen image's index; set before the images are known, it is taken when they are.</summary>
        public int SelectedIndex
        {
            get { Sync(); return box.SelectedIndex; }
            set
            {
                Sync();
                pending = value;
                if (value < box.Items.Count) box.SelectedIndex = value;
            }
        }

        /// <summary>The chosen image (setting an image of the list, or an item of the list, its index, chooses it).</summary>
        public object SelectedItem
        {
            get => images != null && SelectedIndex >= 0 && SelectedIndex < images.Images.Count ? images.Images[SelectedIndex] : null;
            set
            {
                int i = value is int item ? item : images == null ? -1 : images.Images.Cast<Image>().ToList().IndexOf(value as Image);
                if (i >= 0) SelectedIndex = i;
            }
        }
    }
}
