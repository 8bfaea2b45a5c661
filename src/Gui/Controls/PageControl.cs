/*
 * Detects controls derived from PageControl.
 */
using System.Windows.Forms;

namespace Gui.Controls
{
    public class PageControl : UserControl
    {
        
        /// <summary>
        /// True only for strict subclasses; a plain PageControl instance returns false.
        /// </summary>
        public static bool IsOne(Control c)
        {
            return c.GetType().IsSubclassOf(typeof(PageControl));            
        }
    }

}
