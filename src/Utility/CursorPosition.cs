using System.Drawing;
using System.Runtime.InteropServices;

namespace Utility {
    internal static class CursorPosition {
        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        static extern bool GetCursorPos(out PointInter lpPoint);

        /// <summary>
        /// The return value of GetCursorPos is ignored; on failure the zeroed struct gives point
        /// (0,0).
        /// </summary>
        public static Point GetCursorPosition() {
            GetCursorPos(out PointInter pt);

            return (Point)pt;
        }

        /// <summary>
        /// Sequential layout makes the struct match the two ints the Win32 call writes, X first,
        /// then Y.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PointInter {
            public int X;
            public int Y;

            public static explicit operator Point(PointInter point) => new Point(point.X, point.Y);
        }
    }
}
