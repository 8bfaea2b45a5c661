/*
 * Base class for simple custom controls, with helpers that tell whether a control is one of them
 * or is nested inside one.
 */
using System.Windows.Forms;

namespace Gui.Controls
{
    public class SimpleCustomControl : UserControl
    {
        public bool IgnoreChildren { get; set; }        
        public static bool IsOne(Control c)
        {
            return c.GetType().IsSubclassOf(typeof(SimpleCustomControl));
        }

        /// <summary>
        /// Walks up the Parent chain and returns true at the first ancestor derived from
        /// SimpleCustomControl, or false at the top of the chain. The control itself is not tested.
        /// </summary>
        public static bool IsChild(Control c)
        {
            if (c.Parent != null && !c.Parent.GetType().IsSubclassOf(typeof(SimpleCustomControl)))
            {
                return IsChild(c.Parent);
            }
            else if (c.Parent == null)
            {
                return false;
            }
            return true;
        }
    }
}
