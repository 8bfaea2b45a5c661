using System.Drawing;
using System.Windows.Forms;

namespace PelroZo
{
	/// <summary>
	/// Status lamp of one unit's update: grey not active, blue running, orange local file loaded,
	/// green done, red failed. The last state set is shown.
	/// </summary>
	public partial class ImageCheckBox : Gui.Controls.SimpleCustomControl
	{
		private bool _active;
		private bool _local_file;
		private bool _not_active;
		private bool _state;
		private Color _lamp = Color.Silver;

		public ImageCheckBox()
		{
			InitializeComponent();
		}

		public bool _Active
		{
			get { return _active; }
			set { _active = value; if (value) Show_Lamp(Color.RoyalBlue); }
		}

		public bool _Local_File
		{
			get { return _local_file; }
			set { _local_file = value; if (value) Show_Lamp(Color.Orange); }
		}

		public bool _NotActive
		{
			get { return _not_active; }
			set { _not_active = value; if (value) Show_Lamp(Color.Silver); }
		}

		public bool _State
		{
			get { return _state; }
			set { _state = value; Show_Lamp(value ? Color.LimeGreen : Color.Red); }
		}

		private void Show_Lamp(Color lamp)
		{
			_lamp = lamp;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int size = System.Math.Min(Width, Height) - 4;
			using (SolidBrush brush = new SolidBrush(_lamp))
			{
				e.Graphics.FillEllipse(brush, (Width - size) / 2, (Height - size) / 2, size, size);
			}
		}
	}
}
