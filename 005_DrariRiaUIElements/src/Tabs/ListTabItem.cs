/*
 * Wraps any supplied control as a flat list tab. The control fills the panel, gets a fixed font,
 * padding and grey text, and its clicks become the tab's Click. Selection and hover show only in
 * the text colour: white when selected, light blue under the pointer, grey otherwise. A two-pixel
 * line is drawn at the control's right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.UIElements.UISetting;

namespace DrariRia.UIElements.Tabs
{
	public class ListTabItem : ColorTab
	{
		/// <summary>
		/// Starts false: a new tab is not selected until its tab control highlights it.
		/// </summary>
		private bool _selected = false;

		private Control _MainControl;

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
			_MainControl.ForeColor = Color.FromArgb(137, 178, 210);
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
			// The cursor is reset first, so RefreshForeColor skips the hover branch and falls
			// through to the selected or unselected colour.
			RefreshForeColor();
		}

		protected override void InitailizeMainControl()
		{
			if (_MainControl != null)
			{
				SuspendLayout();
				_MainControl.Click += Control_Click;
				_MainControl.MouseEnter += Control_MouseEnter;
				_MainControl.MouseLeave += Control_MouseLeave;
				_MainControl.ForeColor = Color.FromArgb(200, 200, 200);
				_MainControl.Dock = DockStyle.Fill;
				_MainControl.Font = DefaultSetting.DefaultFont;
				_MainControl.Paint += Control_Paint;
				_MainControl.Padding = new Padding(10, 3, 3, 1);
				Controls.Add(_MainControl);
				ResumeLayout();
			}
		}

		private void Control_Paint(object sender, PaintEventArgs e)
		{
			// Draws a dark line at Right - 2 and a blue-grey line at Right - 1, using the
			// control's bounds.
			Control Sender = sender as Control;
			if (Sender != null)
			{
				e.Graphics.DrawLine(new Pen(Color.Black), new Point(Sender.Right - 2, Sender.Top), new Point(Sender.Right - 2, Sender.Bottom));
				e.Graphics.DrawLine(new Pen(Color.FromArgb(79, 105, 138)), new Point(Sender.Right - 1, Sender.Top), new Point(Sender.Right - 1, Sender.Bottom));
			}
		}

		protected override void InitializeBGColor()
		{
		}

		private void RefreshBackColor()
		{
			if (_selected)
			{
				_MainControl.ForeColor = Color.White;
			}
			else
			{
				_MainControl.ForeColor = Color.FromArgb(200, 200, 200);
			}
		}

		private void RefreshForeColor()
		{
			if (Cursor == Cursors.Hand)
			{
				_MainControl.ForeColor = Color.FromArgb(137, 178, 210);
			}
			else if (_selected)
			{
				_MainControl.ForeColor = Color.White;
			}
			else
			{
				_MainControl.ForeColor = Color.FromArgb(200, 200, 200);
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
				// Both refreshes run in this order and RefreshForeColor wins. Selecting an item
				// while the pointer is over it therefore keeps the hover blue until MouseLeave
				// recomputes it as white.
				if (_selected != value)
				{
					_selected = value;
					RefreshBackColor();
					RefreshForeColor();
				}
			}
		}

		/// <summary>
		/// As with ListTabButton, the base constructor's Initailize call sees a null control and
		/// does nothing. This second call does the wiring.
		/// </summary>
		public ListTabItem(Control control)
		{
			_MainControl = control;
			Initailize();
		}

		protected override void Initailize()
		{
			InitailizeMainControl();
		}
	}
}
