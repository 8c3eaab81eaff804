/*
 * A PictureBox that acts like a push button, showing a normal, pressed or disabled image. A mouse
 * press shows the pressed image. Moving outside the bounds releases it, and moving back in with
 * the button still held presses it again. Releasing raises Click only if the control is still
 * pressed. The new Image and Enabled members hide the base ones and keep base.Image matched to the
 * _Pressed flag and the enabled state. SetPressState is the shared step that sets that flag and
 * picks the shown image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClickPictureControl
{
    public class ClickPicture : PictureBox
    {
        private System.ComponentModel.IContainer components = null;

        private Image _NormalImage;
        /// <summary>
        /// Hides rather than overrides, so a write through a PictureBox or Control reference goes
        /// straight to base.Image and skips the stored normal image.
        /// </summary>
        public new Image Image
        {
            get { return _NormalImage; }
            set
            {
                _NormalImage = value;
                if (!_Pressed && this.Enabled)
                {
                    base.Image = _NormalImage;
                }
            }
        }

        private Image _PressedImage;
        public Image PressedImage
        {
            get { return _PressedImage; }
            set
            {
                _PressedImage = value;
                if (_Pressed)
                {
                    base.Image = _PressedImage;
                }
            }
        }

        private Image _DisabledImage;
        public Image DisabledImage
        {
            get { return _DisabledImage; }
            set
            {
                _DisabledImage = value;
                if (!this.Enabled)
                {
                    base.Image = _DisabledImage;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private bool _Pressed;
        /// <summary>
        /// _MousePressed means the press began on this control, while _Pressed means the pressed
        /// image is showing; after dragging out, _MousePressed stays true while _Pressed is false.
        /// </summary>
        private bool _MousePressed;

        public ClickPicture() : base()
        {
            InitializeComponent();

            if (this.Enabled)
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            SetPressState(false);
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // The base value is set first, so every later Enabled read here sees the new
                // state.
                base.Enabled = value;
                if (base.Enabled)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                    if (_Pressed)
                    {
                        base.Image = this._PressedImage;
                    }
                    else
                    {
                        base.Image = this._NormalImage;
                    }
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    base.Image = this._DisabledImage;
                }
            }
        }
    
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if(this.Enabled)
            {
                SetPressState(true);
                _MousePressed = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // _Pressed is false if the pointer was dragged out, so releasing outside raises no
            // Click; base.OnClick is called because this class's OnClick is empty.
            if (_Pressed && Enabled)
            {
                base.OnClick(e);
            }

            SetPressState(false);
            _MousePressed = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!this.Enabled)
            {
                return;
            }

            // Bounds are half-open: with Width 50, X = 49 is inside and X = 50 is outside.
            if (e.X < 0 || e.X >= this.Width || e.Y < 0 || e.Y >= this.Height)
            {
                SetPressState(false);
            }
            else
            {
                if (_MousePressed && !_Pressed)
                {
                    SetPressState(true);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // _MousePressed is kept, so a later move inside with the button held can press again.
            SetPressState(false);
        }

        /// <summary>
        /// Left empty so the only Click raised comes from the base.OnClick call in OnMouseUp.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
        }

        protected override void OnDoubleClick(EventArgs e)
        {
        }

        private void SetPressState(bool Pressed)
        {
            if (Pressed)
            {
                _Pressed = true;
                base.Image = _PressedImage;
            }
            else
            {
                _Pressed = false;
                // Releasing while disabled shows the disabled image.
                base.Image = this.Enabled ? _NormalImage : _DisabledImage;
            }
        }
    }
}
