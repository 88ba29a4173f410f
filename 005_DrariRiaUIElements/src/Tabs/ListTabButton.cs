/*
 * Wraps a supplied Button as a tab. The button fills the panel, its clicks are re-raised as the
 * tab's Click, and selection is shown by the button's Pushed flag rather than by background
 * colour. The image properties hold nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Button = DrariRia.UIElements.Buttons.Button;

namespace DrariRia.UIElements.Tabs
{
	public class ListTabButton : ColorTab
	{
		/// <summary>
		/// Starts false, as the button starts not pushed: a new tab is not selected until its tab
		/// control highlights it.
		/// </summary>
		private bool _selected = false;

		private Button _MainControl;

		[Browsable(true)]
		public override string Text
		{
			get
			{
				return _MainControl.Text;
			}
			set
			{
				_MainControl.Text = value;
			}
		}

		/// <summary>
		/// Always returns null and ignores assignment, as do ImageIndex and Image below.
		/// </summary>
		public override ImageList ImageList
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public override int ImageIndex
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}

		public Image Image
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		private void Control_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void Control_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// In effect this runs twice. The base constructor calls it while _MainControl is still
		/// null, so the check skips the wiring. The constructor here calls it again after storing
		/// the button.
		/// </summary>
		protected override void InitailizeMainControl()
		{
			if (_MainControl != null)
			{
				SuspendLayout();
				_MainControl.Click += Control_Click;
				_MainControl.MouseEnter += Control_MouseEnter;
				_MainControl.MouseLeave += Control_MouseLeave;
				_MainControl.Dock = DockStyle.Fill;
				_MainControl.Paint += Control_Paint;
				Controls.Add(_MainControl);
				ResumeLayout();
			}
		}

		private void Control_Paint(object sender, PaintEventArgs e)
		{
		}

		protected override void InitializeBGColor()
		{
		}

		private void RefreshBackColor()
		{
			_ = _selected;
		}

		private void RefreshForeColor()
		{
			if (Cursor != Cursors.Hand)
			{
				_ = _selected;
			}
		}

		internal override bool HighLight
		{
			get
			{
				return _selected;
			}
			set
			{
				// Pushed is touched only on an actual change, so setting the same value twice does
				// nothing.
				if (_selected != value)
				{
					_selected = value;
					_MainControl.Pushed = _selected;
				}
			}
		}

		public ListTabButton(Button button)
		{
			_MainControl = button;
			Initailize();
		}

		/// <summary>
		/// Skips the base colour setup and the HighLight = false step, so BackColor keeps the
		/// inherited default and _selected keeps its initial false.
		/// </summary>
		protected override void Initailize()
		{
			InitailizeMainControl();
		}
	}
}
