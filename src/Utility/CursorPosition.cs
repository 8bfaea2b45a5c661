using System.Drawing;

namespace Utility {
    internal static class CursorPosition {
        /// <summary>
        /// The cursor's position in screen coordinates (through Windows Forms, which asks Win32
        /// GetCursorPos on Windows and the X server under Mono).
        /// </summary>
        public static Point GetCursorPosition() {
            return System.Windows.Forms.Cursor.Position;
        }
    }
}
