/*
 * Holds the texts of one form, one control type or the "SourceCode" set, keyed
 * "<controlName>.<propertyName>", and applies them to a control by reflection. ApplyResources
 * takes the keys whose first part equals the control's Name and strips digits from the second part
 * to find a public property. It then either converts the text to the property's type or, for a
 * combo-box item collection, replaces the item at the index given by those digits. A failing text
 * is logged and the rest still apply.
 */
using Gui.Notify;
using PelroZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Localization.TextRessources
{
    public class Object
    {
        public Dictionary<string,string> Texts = new Dictionary<string,string>(); 

        /// <summary>
        /// Dictionary.Add throws on a duplicate or null key; the error is logged and the first
        /// value kept.
        /// </summary>
        public void AddText(string componentname, string value)
        {
            try
            {
                Texts.Add(componentname, value);
            }
            catch(Exception exc)
            {
                State.AddErrMessage($"Error: {exc.Message}, Componentname: {componentname}, Value: {value}");
            }
        }
        public override string ToString()
        {
            string result = string.Empty;
            foreach (var key in Texts.Keys)
            {
                result += string.Format("\n{0}:{1}", key, Texts[key]);
            }
            return result;
        }
        

        public void ApplyResources(Control control)
        {
            // Only keys with exactly one dot count: "btnOk.Text" matches a control named btnOk,
            // while "btnOk.Font.Size" or "Title" never match.
            Dictionary<string,string> matching_texts = new Dictionary<string,string>();
            foreach(var text_name in Texts.Keys)
            {
                var element = text_name.Split('.');
                if(element.Count() == 2 && element[0] == control.Name)
                {
                    matching_texts.Add(text_name, Texts[text_name]);
                }
            }
            foreach(var text in matching_texts)
            {
                Func<string, string> get_name = full_name =>
                {
                    var elements = full_name.Split('.');
                    if(elements.Count() == 2)
                    {
                        return elements[1];
                    }
                    return string.Empty;
                };
                var name = get_name(text.Key);
                if(name != string.Empty)
                {
                    // Drops every digit so an indexed key finds its collection property, e.g.
                    // "Items3" gives "Items". pos advances only past kept characters, since Remove
                    // shifts the rest left: "a1b" keeps 'a' (pos 1), removes '1' at 1, then keeps
                    // 'b'.
                    Func<string, string> remove_num_chars = s =>
                    {
                        string name_processing = s;
                        int pos = 0;
                        foreach(var c in s)
                        {
                            if("1234567890".Contains(c))
                            {
                                name_processing = name_processing.Remove(pos,1);
                            }
                            else
                            {
                                pos++;
                            }
                        }
                        return name_processing;
                    };
                    PropertyInfo prop = control.GetType().GetProperty(remove_num_chars(name));
                    if (prop != null)
                    {
                        try
                        {
                            // Matches ComboBox.ObjectCollection, whose full name ends in
                            // "ComboBox+ObjectCollection"; only properties declared on
                            // ParameterList or ComboBox are then changed, and others are left
                            // untouched.
                            if(prop.PropertyType.FullName.Contains("ComboBox+ObjectCollection"))
                            {
                                // For a property declared on ParameterList, Save_Selected_Index
                                // and Restore_Selected_Index are called around the item
                                // replacement.
                                if (prop.DeclaringType == typeof( ParameterList))
                                {
                                    // The index is the number after "_MyItems" in the unstripped
                                    // key: "_MyItems2" gives 2, a bare "_MyItems" gives 0. Insert
                                    // followed by RemoveAt(index + 1) swaps the item in place; an
                                    // index past the last item throws and is logged below.
                                    Action<Control,string,string> com = (con,item_name,item_value) =>
                                    {
                                        var c = (ParameterList)con;
                                        int old_index = 0;
                                        if (item_name.Contains("_MyItems"))
                                        {
                                            if(item_name.Count() > "_MyItems".Count())
                                            {
                                                old_index = Convert.ToInt32(item_name.Remove(0, "_MyItems".Count()));
                                            }
                                        }
                                        c._MyItems.Insert(old_index, item_value);
                                        c._MyItems.RemoveAt(old_index + 1);
                                    };
                                    ((ParameterList)control).Save_Selected_Index();
                                    com(control, name, text.Value);
                                    ((ParameterList)control).Restore_Selected_Index();

                                }
                                if (prop.DeclaringType == typeof(ComboBox))
                                {
                                    // Same replacement on ComboBox.Items: "Items1" gives index 1,
                                    // a bare "Items" gives 0.
                                    Action<Control, string, string> com = (con, item_name, item_value) =>
                                    {
                                        var c = (ComboBox)con;
                                        int old_index = 0;
                                        if (item_name.Contains("Items"))
                                        {
                                            if (item_name.Count() > "Items".Count())
                                            {
                                                old_index = Convert.ToInt32(item_name.Remove(0, "Items".Count()));
                                            }
                                        }
                                        c.Items.Insert(old_index, item_value);
                                        c.Items.RemoveAt(old_index + 1);
                                    };
                                    com(control, name, text.Value);
                                }
                            }
                            else
                            {
                                // Convert.ChangeType handles IConvertible targets such as string,
                                // int or bool, e.g. "True" for Checked; types such as Font or Size
                                // throw and are logged.
                                prop.SetValue(control, Convert.ChangeType(text.Value, prop.PropertyType), null);
                            }                           
                        }
                        catch (Exception exc)
                        {
                            State.AddErrLog($"{control.Name}, {name}, {text.Value}, {exc.Message}");
                        }
                    }
                }   
            }
        }

    }
}
