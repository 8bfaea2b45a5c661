/*
 * Turns a JSON list of per-component rights into a static store and applies it to Windows Forms
 * controls by hiding or disabling them. InitUserRights parses the JSON with Parser and files each
 * Right under its objectname in the shared _rights; GetApplyRights(Form) reads that store, so it
 * must run afterwards. The walk starts from the rights object named after the form and descends
 * through the controls. It switches to a control type's own rights object when one exists and
 * filters tab pages, while Object.Apply sets Visible and Enabled from the View, Edit and Execute
 * flags. Enable, Visible and Have_Execute_Right read the same store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Gui;
using Gui.Controls;
using Gui.Notify;
using PelroZo;
using Newtonsoft.Json;

namespace Security.GuiPolicy
{
    /// <summary>
    /// All members share the static _rights, so rights loaded by InitUserRights apply to every form
    /// until they are replaced or ClearUserRights runs.
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// The rights
        /// </summary>
        private static Rights _rights = new Rights();

        /// <summary>
        /// Inits the user rights.
        /// </summary>
        /// <param name="rights_json">The rights_json.</param>
        /// <returns></returns>
        public static bool InitUserRights(string rights_json)
        {
            // A null or empty string fails here with a message box; whitespace-only text still
            // goes to the parser.
            if ((rights_json != null) && (rights_json != string.Empty))
            {
                try
                {
                    // Parsing runs before Clear, so JSON that makes Parse throw leaves the
                    // previously loaded rights in place.
                    List<Right> rights = Parser.Parse(rights_json);
                    _rights.Clear();
                    foreach (Right right in rights)
                    {
                        // Rights that share an objectname end up under the same key, which
                        // GetObject later looks up by form name or control type name.
                        _rights.AddRight(right.objectname, right);
                    }
                    return true;
                }
                catch (Exception fd)
                {
                    // Any exception from parsing or adding is shown to the user and reported as
                    // false instead of being rethrown.
                    MsgBox.Error(fd.Message);
                    return false;
                }
            }
            MsgBox.Error("The rights json structure is empty!");
            return false;
        }

        /// <summary>
        /// Clear the read users rights after logging off - go to default rights.
        /// </summary>
        public static void ClearUserRights()
        {
            // Replaces the store instead of clearing it, so later lookups go to a freshly
            // constructed Rights.
            _rights = new Rights();
        }

        public static void GetApplyRights(Form frm)
        {
            // The form is looked up by its Name, while nested controls are first looked up by
            // their type name.
            Object obj = _rights.GetObject(frm.Name);
            if (obj == null)
            {
                // Without an entry for the form nothing on it is changed, and its controls keep
                // their designer state.
                State.AddErrMessage($"There are no rights defined for the form '{frm.Name}' with children.");
                return;
            }

            // Layout is suspended while many Visible and Enabled flags change, and it is resumed
            // once at the end.
            frm.SuspendLayout();
            foreach (Control control in frm.Controls)
            {
                // Every top-level control is checked against the form's rights object.
                GetApplyRights(control, obj);
            }
            frm.ResumeLayout();
        }

        private static void GetApplyRights(Control con, Object parent_rights)
        {
            // if the parent object exists - call again with child rights
            Object obj = _rights.GetObject(con.GetType().ToString().Split('.').Last());
            if (obj != null)
            {
                // Here con.Name is looked up inside the type's own object, and its children are
                // walked with that object.
                ApplyRights(con, obj);
            }
            else // analyze the rights of the child objects
            {
                //HACK: This class is used for the tabs - it holds the tabpage as controls - so remove the tabpage controls that have no rights
                if (con.GetType() == typeof(TabControl))
                {
                    //workaround usercontrol which are tabpages
                    if (SimpleCustomControl.IsChild(con))
                    {
                        // This kind of tab control is handled like an ordinary control under the
                        // parent's rights.
                        ApplyRights(con, parent_rights);
                    }
                    else
                    {
                        // The cast selects the TabControl overload, which rebuilds the page list
                        // from the rights.
                        GetApplyRights((TabControl)con, parent_rights);
                    }
                }
                else
                {
                    // Ordinary controls are checked by their Name in the inherited rights object.
                    ApplyRights(con, parent_rights);
                }
            }
        }

        public static Object GetObject(string object_name)
        {
            // Returns null when no rights were loaded under that name.
            return _rights.GetObject(object_name);
        }

        /// <summary>
        /// Get rights of the child depending on the parent rights.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        /// <returns>
        /// Right with component name (child.Name) depending on the parent's type (parent.GetType())
        /// </returns>
        public static bool Enable(Control parent, Control child)
        {
            // The parent is identified by the last segment of its type name, as in GetApplyRights.
            // A missing object or component yields false, so anything not listed is denied.
            Right right = GetRight(parent.GetType().ToString().Split('.').Last(), child.Name);
            if (right == null)
            {
                return false;
            }
            return right.Execute_Right;
        }

        /// <summary>
        /// Get rights for the parent form object.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        /// <returns>Enabled</returns>
        public static bool Enable(Form parent, Control child)
        {
            // Forms are matched by Name instead of by type, mirroring the form lookup in
            // GetApplyRights.
            Right right = GetRight(parent.Name, child.Name);
            if (right == null)
            {
                return false;
            }
            return right.Execute_Right;
        }

        /// <summary>
        /// Visibles the specified parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        /// <returns>visible</returns>
        public static bool Visible(Control parent, Control child)
        {
            // Uses the same lookup as Enable(Control, Control) but answers with View_Right;
            // unlisted components count as invisible.
            Right right = GetRight(parent.GetType().ToString().Split('.').Last(), child.Name);
            if (right == null)
            {
                return false;
            }
            return right.View_Right;
        }

        /// <summary>
        /// Button have the dedicated permissions.
        /// </summary>
        /// <param name="object_name">Name of the object.</param>
        /// <param name="component_name">Name of the component.</param>
        /// <returns>true/false</returns>
        public static bool Have_Execute_Right(string object_name, string component_name)
        {
            // Here object_name is used as given, without shortening it to a type name.
            Object obj = GetObject(object_name);
            if (obj != null)
            {
                // Goes through Object.GetRight, so a component key with a dot suffix also matches.
                Right temp = obj.GetRight(component_name);
                if (temp != null)
                {
                    return temp.Execute_Right;
                }
            }
            return false;
        }

        private static void GetApplyRights(TabControl tab_control, Object obj)
        {
            // The cache is fed before the pages are cleared, and the loop below re-adds pages only
            // from what Get returns for this control's Name.
            TabPageCache.Add(tab_control);
            tab_control.TabPages.Clear();
            Dictionary<string, TabPage> tabpage_cache = TabPageCache.Get(tab_control.Name);
            if (tabpage_cache != null)
            {
                foreach (string key in tabpage_cache.Keys)
                {
                    TabPage tabpage = tabpage_cache[key];
                    if (tabpage != null)
                    {
                        // check rights
                        Right right = obj.GetRight(tabpage.Name);
                        // A page whose right lacks View_Right stays removed; a page with no right
                        // at all also stays removed, and only a message is logged.
                        if (right != null)
                        {
                            if (right.View_Right)
                            {
                                tab_control.TabPages.Add(tabpage);
                            }
                        }
                        else
                        {
                            State.AddMessage($"There are no rights defined for tab-page '{tabpage.Name}'!");
                        }
                    }
                }
            }

            // Only the pages that were re-added are walked, each with the same rights object as
            // the tab control.
            foreach (TabPage control in tab_control.TabPages)
            {
                GetApplyRights(control, obj);
            }

            // A tab control left with no pages is hidden and disabled; with at least one page it
            // is shown and enabled.
            tab_control.Visible = tab_control.TabPages.Count > 0;
            tab_control.Enabled = tab_control.TabPages.Count > 0;
        }

        /// <summary>
        /// Applys the rights.
        /// </summary>
        /// <param name="con">The con.</param>
        /// <param name="parent_rights">The parent_rights.</param>
        private static void ApplyRights(Control con, Object parent_rights)
        {
            // A control with no entry, or with View_Right set, goes to Object.Apply below. Only an
            // explicit View_Right of false hides it here, and then its children are not visited.
            Right right = parent_rights.GetRight(con.Name);
            if ((right != null) && (!right.View_Right))
            {
                con.Visible = false;

                //HACK: Panel rights only if controls have the right to see the panel
                if ((con.Parent != null) && (con.Parent.GetType() == typeof(Panel)))
                {
                    bool make_visible = false;
                    foreach (Control sib_con in con.Parent.Controls)
                    {
                        Right sibling_right = parent_rights.GetRight(sib_con.Name);
                        if ((sibling_right != null) && (sibling_right.View_Right))
                        {
                            make_visible = true;
                            break;
                        }
                    }
                    con.Parent.Visible = make_visible;
                }
            }
            else
            {
                // Apply decides Visible and Enabled for con itself; then each child is analysed
                // again and may switch to its own type's rights.
                parent_rights.Apply(con);
                foreach (Control child in con.Controls)
                {
                    GetApplyRights(child, parent_rights);
                }
            }
        }

        /// <summary>
        /// Gets the right.
        /// </summary>
        /// <param name="objectname">The objectname.</param>
        /// <param name="componentname">The componentname.</param>
        /// <returns></returns>
        private static Right GetRight(string objectname, string componentname)
        {
            // Yields null when the store has no object of that name or the object lacks the
            // component.
            return _rights?.GetObject(objectname)?.GetRight(componentname);
        }
    }

    /// <summary>
    /// Single object with rights
    /// </summary>
    public class Object
    {
        /// <summary>
        /// The rights
        /// </summary>
        public Dictionary<string, Right> Rights = new Dictionary<string, Right>();

        /// <summary>
        /// Adds the right.
        /// </summary>
        /// <param name="componentname">The componentname.</param>
        /// <param name="value">The value.</param>
        public void AddRight(string componentname, Right value)
        {
            // Dictionary.Add throws on a duplicate component name, so each key can be registered
            // only once per object.
            Rights.Add(componentname, value);
        }

        /// <summary>
        /// Applies the specified  control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void Apply(Control control)
        {
            //Panel, tab-control, tab-page, button mustn't appear on rights
            // A tab page is shown by its tab control: made visible while not selected, it covers
            // the selected page (Mono).
            if (control is TabPage) return;
            // These container and composite types are always shown and skip the rights lookup, so
            // any entries of their own are ignored; their children are still checked one by one by
            // the caller's loop.
            if ((control.GetType() == typeof(Panel)) || control.GetType().IsSubclassOf(typeof(Panel))
                || (control.GetType() == typeof(TabControl)) || (control.Parent?.GetType() == typeof(NumericUpDown))
                || PageControl.IsOne(control) || SimpleCustomControl.IsChild(control) ||
                control.GetType().IsSubclassOf(typeof(ScrollBar)) || (control.GetType() == typeof(ImageCheckBox))
                || (control.GetType() == typeof(GroupBox)))
            {
                control.Visible = true;
                return;
            }

            // Keys are compared by the part before the first dot, so an entry btnSave.Text covers
            // a control named btnSave.
            if (Rights_ContainsKey(control.Name))
            {
                // Unlike Rights_ContainsKey, GetRight skips keys containing _MyItems; when only
                // such a key matches, nothing below runs and the control keeps its current state.
                Right right = GetRight(control.Name);
                if (right != null)
                {
                    if (right.View_Right)
                    {
                        // Showing a control also shows every ancestor up to the top, except tab
                        // controls and tab pages.
                        MakeVisible(control);
                        // Action-style controls are governed by Execute_Right and all others by
                        // Edit_Right. In both cases every ancestor that has rights must allow both
                        // edit and execute.
                        if ((control.GetType() == typeof(TabPage)) || (control.GetType() == typeof(Button)) ||
                            (control.GetType() == typeof(ParameterList)) || (control.GetType() == typeof(Digital4Input))
                            || (control.GetType() == typeof(IntParameterInput)) ||
                            (control.GetType() == typeof(StrParameterInput)))
                        {
                            if (right.Execute_Right && ParentsEnabled(control))
                            {
                                // Enable also climbs the parent chain and enables every ancestor
                                // except tab controls.
                                Enable(control);
                            }
                            else
                            {
                                // For a TabPage this disables the page's children instead of the
                                // page itself.
                                Disable(control);
                            }
                        }
                        else if (right.Edit_Right && ParentsEnabled(control))
                        {
                            Enable(control);
                        }
                        else
                        {
                            // Unlike Disable, this plain assignment touches no children.
                            control.Enabled = false;
                        }
                    }
                    else
                    {
                        control.Visible = false;
                    }
                }
            }
            else
            {
                // A control absent from the rights is hidden and disabled, and the missing entry
                // is logged.
                control.Enabled = false;
                control.Visible = false;
                State.AddErrLog($"Service sent null for control's '{control.Name}' rights.");
            }
        }

        /// <summary>
        /// Gets the right.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public Right GetRight(string key)
        {
            // A linear scan: when several keys share a prefix, the first one met while enumerating
            // the dictionary wins.
            foreach (string str in Rights.Keys)
            {
                // For example, key btnSave.Text matches btnSave, key btnSave matches directly, and
                // a key containing _MyItems never matches.
                if ((str.Contains(".") ? str.Split('.')[0] : str) == key && !str.Contains("_MyItems"))
                {
                    return Rights[str];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Each entry starts with a newline, so a non-empty result begins with one and an empty
            // object gives an empty string.
            string str = string.Empty;
            foreach (string key in Rights.Keys)
            {
                str += $"\n{key}:{Rights[key]}";
            }
            return str;
        }

        /// <summary>
        /// Rightses the contains key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private bool Rights_ContainsKey(string key)
        {
            foreach (string xkey in Rights.Keys)
            {
                // Uses the same prefix rule as GetRight but without the _MyItems exclusion.
                if ((xkey.Contains(".") ? xkey.Split('.')[0] : xkey) == key)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Makes the visible.
        /// </summary>
        /// <param name="c">The c.</param>
        private void MakeVisible(Control c)
        {
            //TabController doesn't have an Visible attribute, a tab page is shown by its tab control
            if ((c.GetType() != typeof(TabControl)) && !(c is TabPage))
            {
                c.Visible = true;
            }
            // Recursion continues to the top-level control, so no ancestor stays hidden above a
            // shown control.
            if (c.Parent != null)
            {
                MakeVisible(c.Parent);
            }
        }

        /// <summary>
        /// Enables the specified c.
        /// </summary>
        /// <param name="c">The c.</param>
        private void Enable(Control c)
        {
            //TabController doesn't have an Enabled attribute
            if (c.GetType() != typeof(TabControl))
            {
                c.Enabled = true;
            }
            if (c.Parent != null)
            {
                Enable(c.Parent);
            }
        }

        /// <summary>
        /// Disables the specified c.
        /// </summary>
        /// <param name="c">The c.</param>
        private void Disable(Control c)
        {
            // For the exact TabPage type, its controls are disabled recursively while the page
            // itself keeps its Enabled value.
            if (c.GetType() == typeof(TabPage))
            {
                foreach (Control child in c.Controls)
                {
                    Disable(child);
                }
            }
            else
            {
                c.Enabled = false;
            }
        }

        /// <summary>
        /// Parentses the enabled.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <returns></returns>
        private bool ParentsEnabled(Control c)
        {
            // While c has a parent only its ancestors are checked; c's own right is consulted only
            // when c is the top of the chain.
            if (c.Parent != null)
            {
                Right temp = GetRight(c.Parent.Name);
                if (temp != null)
                {
                    // An ancestor with a right must allow both edit and execute; a panel with Edit
                    // true and Execute false disables every action control inside it.
                    return temp.Edit_Right && temp.Execute_Right && ParentsEnabled(c.Parent);
                }
                // Ancestors without an entry are skipped rather than treated as denied.
                return ParentsEnabled(c.Parent);
            }
            // At the root its own right decides if it has one; otherwise the fallback below
            // applies.
            Right temp2 = GetRight(c.Name);
            if (temp2 != null)
            {
                return temp2.Edit_Right && temp2.Execute_Right;
            }
            // A form counts as enabled: Mono reports the main form disabled while the login
            // dialog, from which the rights are applied, is shown modally.
            return (c is Form) || c.Enabled;
        }
    }
}
