/*
 * Switches the UI culture and applies that culture's registered texts to a form or a control tree,
 * and looks up source-code texts for the current UI culture. All texts come from the registry in
 * TextRessources.Manager, keyed by culture name; each Language holds Objects keyed by form name or
 * control type name. Set_Custom_Language and Set_Control_Language pick the starting Object, then
 * Change_Childrens_Language walks the nested controls, switching to a type-specific Object
 * wherever one is registered.
 */
using Gui.Controls;
using System;
using System.ComponentModel;
using Utility;
using Gui.Notify;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Localization.TextRessources;

namespace Localization
{
    public static class Manager
    {
        /// <summary>
        /// Request dialogs test this name against the registry before asking GetText for a
        /// localized message.
        /// </summary>
        public static string Last_Used_Language { get; set; } = string.Empty;

        /// <summary>
        /// Throws for an unknown culture name. The cultures change even when false is returned;
        /// true needs both a registered Language for the name and an Object keyed by frm.Name.
        /// </summary>
        public static bool Set_Custom_Language(string ui_culture_name, Form frm, Type frm_type)
        {
            CultureInfo new_culture = new CultureInfo(ui_culture_name);
            ComponentResourceManager resources = new ComponentResourceManager(frm_type);
            Thread.CurrentThread.CurrentUICulture = new_culture;
            // The thread-wide defaults also reach pool threads, where the request dialogs call
            // GetText, which reads the current thread's UI culture.
            CultureInfo.DefaultThreadCurrentCulture = new_culture;
            CultureInfo.DefaultThreadCurrentUICulture = new_culture;
            var lang = TextRessources.Manager.GetLanguage(ui_culture_name);
            if(lang != null)
            {
                var lang_obj = lang.GetObject(frm.Name);
                if(lang_obj != null)
                {
                    frm.SuspendLayout();

                    // The form takes the texts whose key starts with its own Name, such as
                    // "frmMain.Text"; its direct children take theirs from the same Object below.
                    lang_obj.ApplyResources(frm);
                    foreach (Control ctrl in frm.Controls)
                    {
                        lang_obj.ApplyResources(ctrl);                      
                        Change_Childrens_Language(ctrl, lang_obj, lang);                      
                    }
                    frm.ResumeLayout();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike Set_Custom_Language, only the child controls change, not con itself. The Object
        /// is looked up first by the last segment of the type's full name
        /// ("Gui.Controls.ParameterList" gives "ParameterList"), then by con.Name; if neither is
        /// registered, nothing changes.
        /// </summary>
        public static void Set_Control_Language(Control con, Type con_type)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            ComponentResourceManager resources = new ComponentResourceManager(con_type);
            var lang = TextRessources.Manager.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);

            if (lang != null)
            {
                var con_obj = lang.GetObject(con.GetType().ToString().Split('.').Last());
                if (con_obj == null)
                {
                    con_obj = lang.GetObject(con.Name);
                }
                if (con_obj != null)
                {
                    con.SuspendLayout();
                    foreach (Control ctrl in con.Controls)
                    {
                        con_obj.ApplyResources(ctrl);
                        Change_Childrens_Language(ctrl, con_obj, lang);
                    }
                    con.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// No error escapes: with no Language for the current UI culture, or with the key missing
        /// from its "SourceCode" Object (GetString throws), the key itself comes back, so
        /// GetText("Connecting_to_0") then yields "Connecting_to_0".
        /// </summary>
        public static string GetText(string text_name)
        {
            try
            {
                var lang = TextRessources.Manager.GetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
                if (lang != null)
                {
                    return TextRessources.Manager.GetString(text_name, lang);
                }
                return text_name;
            }
            catch (Exception exc)
            {
                Debug.AddMessage(exc.Message);
                return text_name;
            }
        }
        
        /// <summary>
        /// Private
        /// </summary>
        private static void Change_Childrens_Language(Control con, TextRessources.Object obj, Language lang)
        {
            // Each level prefers an Object registered for the control's own type name and
            // otherwise inherits the parent's. A child is changed before the method descends into
            // it, so every control is applied once; a SimpleCustomControl with IgnoreChildren set
            // keeps its children as they are.
            if (lang != null && obj != null)
            {
                var con_obj = lang.GetObject(con.GetType().ToString().Split('.').Last());
                if (con_obj == null)
                {
                    con_obj = obj;
                }
                if (!(SimpleCustomControl.IsOne(con) && ((SimpleCustomControl)con).IgnoreChildren))
                {
                    con.SuspendLayout();
                    foreach (Control ctrl in con.Controls)
                    {
                        con_obj.ApplyResources(ctrl);
                        if (ctrl.Controls != null && ctrl.Controls.Count > 0)
                        {
                            Change_Childrens_Language(ctrl, con_obj, lang);
                        }
                    }
                    con.ResumeLayout();
                }
            }
        }

        private static CultureInfo _defaultUICulture = Thread.CurrentThread.CurrentUICulture;
    }
}
