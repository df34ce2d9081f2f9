// Stand-in for the CCWin skin control library (not served here): plain WinForms controls with the
// members the forms use; look-only properties are plain properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin
{
    public enum ControlBoxState { Normal }

    public enum TitleType { EffectTitle }

    /// <summary>A title-area button of a CCSkinMain.</summary>
    public class CmSysButton
    {
        public Rectangle Bounds { get; set; }
        public ControlBoxState BoxState { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Form OwnerForm { get; set; }
        public Size Size { get; set; }
        public Image SysButtonDown { get; set; }
        public Image SysButtonMouse { get; set; }
        public Image SysButtonNorml { get; set; }
        public string ToolTip { get; set; }
    }

    public class SysButtonEventArgs : EventArgs
    {
        public SysButtonEventArgs(CmSysButton sysButton)
        {
            this.SysButton = sysButton;
        }

        public CmSysButton SysButton { get; }
    }

    /// <summary>A form that shows its SysButtonItems as buttons in the title area, and a close box of CloseBoxSize at its right end.</summary>
    public class CCSkinMain : Form
    {
        public delegate void SysBottomEventHandler(object sender, SysButtonEventArgs e);

        public event SysBottomEventHandler SysBottomClick;

        public List<CmSysButton> SysButtonItems { get; } = new List<CmSysButton>();
        public bool BackShade { get; set; }
        public bool CanResize { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; }
        public Size CloseBoxSize { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Color EffectBack { get; set; }
        public TitleType EffectCaption { get; set; }
        public int EffectWidth { get; set; }
        public Image MaxDownBack { get; set; }
        public Image MaxMouseBack { get; set; }
        public Image MaxNormlBack { get; set; }
        public Size MaxSize { get; set; }
        public Image MiniDownBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Size MiniSize { get; set; }
        public int Radius { get; set; }
        public Image RestoreDownBack { get; set; }
        public Image RestoreMouseBack { get; set; }
        public Image RestoreNormlBack { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public bool Shadow { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowDrawIcon { get; set; }
        public double SkinOpacity { get; set; }
        public Color TitleColor { get; set; }
        public Point TitleOffset { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            ToolTip tip = new ToolTip();
            foreach (CmSysButton item in this.SysButtonItems)
            {
                CmSysButton sysButton = item;
                Button button = new Button();
                button.Location = item.Location;
                button.Size = item.Size;
                button.Text = item.ToolTip;
                button.Font = new Font(this.Font.FontFamily, 7F);
                button.Click += (s, a) => this.OnSysBottomClick(new SysButtonEventArgs(sysButton));
                tip.SetToolTip(button, item.ToolTip);
                this.Controls.Add(button);
                button.BringToFront();
            }
            Button closeBox = new Button();
            closeBox.Size = this.CloseBoxSize;
            closeBox.Location = new Point(this.ClientSize.Width - closeBox.Width, 0);
            closeBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            closeBox.Text = "×";
            closeBox.Click += (s, a) => this.Close();
            tip.SetToolTip(closeBox, "关闭");
            this.Controls.Add(closeBox);
            closeBox.BringToFront();
            base.OnLoad(e);
        }

        protected virtual void OnSysBottomClick(SysButtonEventArgs e)
        {
            this.SysBottomClick?.Invoke(this, e);
        }
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace CCWin.SkinClass
{
    public enum ControlState { Normal }

    public enum RoundStyle { None, All }
}

namespace CCWin.SkinControl
{
    public enum AnimationType { HorizSlide }

    public class SkinTabControl : TabControl
    {
        public enum ePageImagePosition { Top }

        public AnimationType AnimatorType { get; set; }
        public Rectangle CloseRect { get; set; }
        public Image HeadBack { get; set; }
        public Size ImgSize { get; set; }
        public Point ImgTxtOffset { get; set; }
        public Image PageArrowDown { get; set; }
        public Image PageArrowHover { get; set; }
        public Image PageCloseHover { get; set; }
        public Image PageCloseNormal { get; set; }
        public Image PageDown { get; set; }
        public Color PageDownTxtColor { get; set; }
        public Image PageHover { get; set; }
        public Color PageHoverTxtColor { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public Image PageNorml { get; set; }
        public Color PageNormlTxtColor { get; set; }
        public ContentAlignment PageTextAlign { get; set; }
    }

    public class SkinTabPage : TabPage
    {
        public Image TabItemImage { get; set; }
    }

    public class SkinContextMenuStrip : ContextMenuStrip
    {
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Color Base { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemSplitter { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
    }

    /// <summary>A TextBox that shows WaterText in WaterColor while it is empty and not focused.</summary>
    public class WaterTextBox : TextBox
    {
        private string waterText = "";

        public Color WaterColor { get; set; } = Color.Gray;

        public string WaterText
        {
            get { return this.waterText; }
            set { this.waterText = value; this.Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F && this.Text.Length == 0 && !this.Focused && !string.IsNullOrEmpty(this.waterText))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    TextRenderer.DrawText(g, this.waterText, this.Font, new Point(1, 1), this.WaterColor);
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }
    }

    /// <summary>A UserControl around a WaterTextBox (SkinTxt); the text members act on it.</summary>
    public class SkinTextBox : UserControl
    {
        public SkinTextBox()
        {
            this.SkinTxt = new WaterTextBox();
            this.SkinTxt.Dock = DockStyle.Fill;
            this.Controls.Add(this.SkinTxt);
        }

        public WaterTextBox SkinTxt { get; }
        public Image DownBack { get; set; }
        public Image Icon { get; set; }
        public bool IconIsButton { get; set; }
        public ControlState IconMouseState { get; set; }
        public Image MouseBack { get; set; }
        public ControlState MouseState { get; set; }
        public Image NormlBack { get; set; }

        public override string Text
        {
            get { return this.SkinTxt.Text; }
            set { this.SkinTxt.Text = value; }
        }

        public string WaterText
        {
            get { return this.SkinTxt.WaterText; }
            set { this.SkinTxt.WaterText = value; }
        }

        public Color WaterColor
        {
            get { return this.SkinTxt.WaterColor; }
            set { this.SkinTxt.WaterColor = value; }
        }

        public bool Multiline
        {
            get { return this.SkinTxt.Multiline; }
            set { this.SkinTxt.Multiline = value; }
        }

        public bool ReadOnly
        {
            get { return this.SkinTxt.ReadOnly; }
            set { this.SkinTxt.ReadOnly = value; }
        }

        public char IsPasswordChat
        {
            get { return this.SkinTxt.PasswordChar; }
            set { this.SkinTxt.PasswordChar = value; }
        }

        public bool IsSystemPasswordChar
        {
            get { return this.SkinTxt.UseSystemPasswordChar; }
            set { this.SkinTxt.UseSystemPasswordChar = value; }
        }

        public string[] Lines
        {
            get { return this.SkinTxt.Lines; }
            set { this.SkinTxt.Lines = value; }
        }

        public int MaxLength
        {
            get { return this.SkinTxt.MaxLength; }
            set { this.SkinTxt.MaxLength = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return this.SkinTxt.ScrollBars; }
            set { this.SkinTxt.ScrollBars = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return this.SkinTxt.TextAlign; }
            set { this.SkinTxt.TextAlign = value; }
        }

        public bool WordWrap
        {
            get { return this.SkinTxt.WordWrap; }
            set { this.SkinTxt.WordWrap = value; }
        }
    }

    public class SkinButton : Button
    {
    }

    public class SkinPanel : Panel
    {
    }

    public class SkinPictureBox : PictureBox
    {
    }

    public class SkinLabel : Label
    {
    }

    public class SkinCheckBox : CheckBox
    {
    }

    public class SkinDataGridView : DataGridView
    {
        public Color AlternatingCellBackColor { get; set; }
        public Font ColumnFont { get; set; }
        public Color ColumnSelectBackColor { get; set; }
        public Font HeadFont { get; set; }
        public Color HeadSelectBackColor { get; set; }
        public Color MouseCellBackColor { get; set; }
        public Color SkinGridColor { get; set; }
        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; }
        public Color TitleBackColorEnd { get; set; }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new ValueRows(this);
        }

        /// <summary>Ends the edit before it takes the new cell (Mono takes the cell first, so a CellEndEdit handler that rebuilds the rows leaves it outside the grid).</summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (IsCurrentCellInEditMode && !EndEdit())
            {
                return false;
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        /// <summary>Rows.Add(values) fills the row before adding it, as on .NET (Mono fills it after the RowsAdded/SelectionChanged events).</summary>
        private class ValueRows : DataGridViewRowCollection
        {
            public ValueRows(DataGridView grid) : base(grid)
            {
            }

            public override int Add(params object[] values)
            {
                DataGridViewRow row = (DataGridViewRow)this.DataGridView.RowTemplate.Clone();
                row.CreateCells(this.DataGridView, values);
                return this.Add(row);
            }
        }
    }

    public class SkinComboBox : ComboBox
    {
        public Color ArrowColor { get; set; }
        public Color BaseColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ItemBorderColor { get; set; }
        public Color MouseColor { get; set; }
        public Color MouseGradientColor { get; set; }
        public Color WaterColor { get; set; }
        public string WaterText { get; set; }

        /// <summary>The designers set DrawMode.OwnerDrawFixed: draw each item's text.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, this.GetItemText(this.Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
