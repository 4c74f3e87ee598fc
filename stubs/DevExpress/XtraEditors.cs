// Stand-in for the DevExpress editors that the forms use: the combo is a drop-down list over its
// Properties.Items, the simple button a Windows Forms button.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum FindMode
    {
        Default,
        Always,
        FindClick
    }

    public enum ImageLocation
    {
        Default,
        MiddleCenter,
        MiddleLeft
    }

    public class SimpleButton : Button
    {
        public ImageLocation ImageLocation { get; set; }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }
    }

    public class RepositoryItemComboBox : ISupportInitialize
    {
        private readonly ComboBox combo;

        public RepositoryItemComboBox(ComboBox combo)
        {
            this.combo = combo;
        }

        public ComboBox.ObjectCollection Items => combo.Items;
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        /// <summary>
        /// The list is always a drop-down list, with no typing.
        /// </summary>
        public TextEditStyles TextEditStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo,
        Ellipsis
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}
