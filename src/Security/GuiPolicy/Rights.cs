/*
 * Groups rights by object name, each name mapping to one Object that holds the rights of its
 * components under their component names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Security.GuiPolicy
{
    public class Rights
    {
        public Rights() { }

        private Dictionary<string, Object> _objects { set; get; } = new Dictionary<string, Object>();

        /// <summary>
        /// Creates the Object for a new name on first use, then passes the right on, keyed by its
        /// component name. Any exception thrown while adding is logged with both names instead of
        /// propagating to the caller.
        /// </summary>
        public void AddRight(string objectname, Right right)
        {
            try
            {
                Object obj = GetObject(objectname);

                if (obj == null)
                {
                    obj = new Object();

                    obj.AddRight(right.componentname, right);
                    _objects.Add(objectname, obj);
                }
                else
                {
                    obj.AddRight(right.componentname, right);
                }
            }
            catch (Exception ex)
            {
                Gui.Notify.State.AddErrLog(string.Format("Error:{0}, Objectname: {1}, Componentname: {2}", ex.Message, objectname, right.componentname));
            }

        }

        /// <summary>
        /// Returns null rather than throwing for an unknown name.
        /// </summary>
        public Object GetObject(string key)
        {
            if (_objects.Keys.Contains(key))
            {
                return _objects[key];
            }
            return null;
        }

        /// <summary>
        /// Writes one line per object, each starting with a newline, so a non-empty result begins
        /// with a newline.
        /// </summary>
        public string AsString()
        {
            string ret = string.Empty;

            foreach (var obj in _objects.Keys)
            {
                ret += $"\n{obj}->{_objects[obj].ToString()}";
            }

            return ret;
        }

        public void Clear()
        {
            _objects.Clear();
        }
    }
}
