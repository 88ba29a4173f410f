/*
 * Base panel for a tab that shows its selected state through its background colour. HighLight
 * switches BackColor between two colours and reads selection back by comparing against the
 * highlight colour. The constructor runs InitailizeMainControl first, then picks the colours, then
 * clears the highlight.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrariRia.UIElements.Tabs
{
	public abstract class ColorTab : Panel
	{
		protected Color _defaultBGColor = Color.Transparent;

		protected Color _highLightBGColor = Color.Orange;

		/// <summary>
		/// Shared by all instances and incremented for each tab, so every tab seeds its own Random
		/// and the colours repeat from run to run in creation order.
		/// </summary>
		private static int _seed = 0;

		private ImageList _imgList;

		private int _imgIndex = -1;

		private string _internalText = "";

		private Control _control;

		public bool Selected => HighLight;

		[Browsable(false)]
		public Control Control
		{
			get
			{
				return _control;
			}
			set
			{
				_control = value;
			}
		}

		public virtual ImageList ImageList
		{
			get
			{
				return _imgList;
			}
			set
			{
				_imgList = value;
			}
		}

		public virtual int ImageIndex
		{
			get
			{
				return _imgIndex;
			}
			set
			{
				_imgIndex = value;
			}
		}

		public override string Text
		{
			get
			{
				return _internalText;
			}
			set
			{
				_internalText = value;
			}
		}

		internal virtual bool HighLight
		{
			get
			{
				return BackColor == _highLightBGColor;
			}
			set
			{
				if (value)
				{
					BackColor = _highLightBGColor;
				}
				else
				{
					BackColor = _defaultBGColor;
				}
			}
		}

		public ColorTab()
		{
			Initailize();
		}

		/// <summary>
		/// Raises Click without a real click, so whatever handles the tab's Click runs the same
		/// path as a user click.
		/// </summary>
		public void Select()
		{
			base.OnClick(EventArgs.Empty);
		}

		internal virtual void OptimizeAlignV()
		{
		}

		internal virtual void OptimizeAlignH()
		{
		}

		protected abstract void InitailizeMainControl();

		protected virtual void InitializeBGColor()
		{
			Random rdm = new Random(_seed++);
			int r = rdm.Next(256);
			int g = rdm.Next(256);
			int b = rdm.Next(256);
			_defaultBGColor = Color.FromArgb(r, g, b);
			// Uses the same RGB as the default colour with alpha 180, so the highlight is a
			// translucent version of it.
			_highLightBGColor = Color.FromArgb(180, r, g, b);
		}

		protected virtual void Initailize()
		{
			InitailizeMainControl();
			InitializeBGColor();
			HighLight = false;
		}
	}
}
