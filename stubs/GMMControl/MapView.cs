// Stand-in for the map view of the outside GMMControl library: no tiles, only a plain grid
// around a centre point. A tap selects the latitude and longitude under it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GMMControl
{
    public class MapView : Control
    {
        // Degrees of latitude and longitude per pixel, and the grid step in pixels.
        private const double degreesPerPixel = 0.001;
        private const int gridStep = 20;

        private Point? selected;

        public double CenterLatitude { get; set; }
        public double CenterLongitude { get; set; }

        public bool HasSelection { get { return selected.HasValue; } }
        public double SelectedLatitude { get; private set; }
        public double SelectedLongitude { get; private set; }

        public event EventHandler Tapped;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            selected = e.Location;
            SelectedLatitude = CenterLatitude - (e.Y - Height / 2) * degreesPerPixel;
            SelectedLongitude = CenterLongitude + (e.X - Width / 2) * degreesPerPixel;
            Invalidate();
            if (Tapped != null)
                Tapped(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.FromArgb(236, 236, 220));
            using (Pen grid = new Pen(Color.LightGray))
            {
                for (int x = Width / 2 % gridStep; x < Width; x += gridStep)
                    g.DrawLine(grid, x, 0, x, Height);
                for (int y = Height / 2 % gridStep; y < Height; y += gridStep)
                    g.DrawLine(grid, 0, y, Width, y);
            }
            g.DrawLine(Pens.Gray, Width / 2 - 5, Height / 2, Width / 2 + 5, Height / 2);
            g.DrawLine(Pens.Gray, Width / 2, Height / 2 - 5, Width / 2, Height / 2 + 5);
            if (selected.HasValue)
                g.FillEllipse(Brushes.Red, selected.Value.X - 4, selected.Value.Y - 4, 8, 8);
            base.OnPaint(e);
        }
    }
}
