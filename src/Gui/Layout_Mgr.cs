using System.Collections.Generic;

namespace Gui
{
    /// <summary>
    /// Stack of layout states. Set pushes a state and raises Changed with it; Release removes
    /// that state and raises Changed with the state now on top, so the previous layout returns.
    /// </summary>
    public class Layout_Mgr
    {
        public delegate void Changed_Delegate(LayoutState state);
        public event Changed_Delegate Changed;

        public static Layout_Mgr Current { get; } = new Layout_Mgr();

        /// <summary>
        /// Kept by the main window's handler.
        /// </summary>
        public static LayoutState LastLayoutState { get; set; }

        private readonly List<LayoutState> _states = new List<LayoutState>();

        public void Set(LayoutState state)
        {
            lock (_states) { _states.Add(state); }
            Changed?.Invoke(state);
        }

        public void Release(LayoutState state)
        {
            LayoutState top;
            lock (_states)
            {
                int index = _states.LastIndexOf(state);
                if (index >= 0) _states.RemoveAt(index);
                top = _states.Count > 0 ? _states[_states.Count - 1] : LayoutState.Unknown;
            }
            Changed?.Invoke(top);
        }
    }
}
