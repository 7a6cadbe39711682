/*
 * Translates the visible text of WPF controls in place. SetText(UIElementCollection) walks a
 * collection and matches each element by its runtime type name. For each match it sets the font
 * from FontName and passes Content, Text, Header or ToolTip strings through PathTextUI. Grid and
 * StackPanel children are walked recursively, and menus are handed to SetMenuItemText. SetTextW
 * starts from any object and follows the logical tree until it reaches Grids, which it passes to
 * SetText. PathTextUI is the single lookup point: it asks ReturnToolTipMultiLan for a translation
 * and keeps the original text when that call returns an empty string.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Resources;

namespace Lan
{
    public partial class Language
    {

        /// <summary>
        /// Example: if the lookup for "Save" returns "", "Save" comes back unchanged, and any
        /// non-empty result replaces it. A translation can therefore never turn text into an empty
        /// string.
        /// </summary>
        public static string PathTextUI(string Text)
        {
            string rtn = ReturnToolTipMultiLan(Text);
            if (rtn == "")
            {
                return Text;
            }
            else
            {
                return rtn;
            }
        }

        public static void SetText(UIElementCollection Control)
        {
            // Matching uses the exact GetType().Name, so a type derived from Button or Label under
            // another name falls into no branch. Such an element is left untouched and its
            // children are not visited.
            for (int i = 0; Control.Count > i; i++)
            {
                if (Control[i].GetType().Name == "Grid")
                {
                    SetText(((System.Windows.Controls.Grid)(Control[i])).Children);
                }
                else if (Control[i].GetType().Name == "StackPanel")
                {
                    System.Windows.Controls.StackPanel s = (System.Windows.Controls.StackPanel)(Control[i]);

                    if (s.ToolTip != null)
                    {
                        // The tooltip is replaced by the string from ToString(), so a tooltip
                        // object that is not a string ends up as its text form.
                        s.ToolTip = PathTextUI(s.ToolTip.ToString());
                    }
                    SetText(s.Children);
                }
                else if (Control[i].GetType().Name == "ComboBox")
                {
                    ComboBox p = (ComboBox)(Control[i]);
                    if (p.Items.Count != 0)
                    {
                        for (int j = 0; p.Items.Count > j; j++)
                        {
                            // Items added as plain objects rather than as ComboBoxItem are not
                            // translated. Only wrapped items get the font and a new Content
                            // string.
                            if (p.Items[j].GetType().Name == "ComboBoxItem")
                            {
                                ComboBoxItem cbi = (ComboBoxItem)p.Items[j];
                                cbi.FontFamily = new System.Windows.Media.FontFamily(FontName);
                                cbi.Content = PathTextUI(cbi.Content.ToString());
                            }
                        }
                    }
                }
                else if (Control[i].GetType().Name == "ListBox")
                {
                    ListBox p = (ListBox)(Control[i]);
                    if (p.Items.Count != 0)
                    {
                        for (int j = 0; p.Items.Count > j; j++)
                        {
                            // As with ComboBox, only items wrapped in ListBoxItem are changed.
                            if (p.Items[j].GetType().Name == "ListBoxItem")
                            {
                                ListBoxItem lbi = (ListBoxItem)p.Items[j];
                                lbi.FontFamily = new System.Windows.Media.FontFamily(FontName);
                                lbi.Content = PathTextUI(lbi.Content.ToString());
                            }
                        }
                    }
                }
                else if (Control[i].GetType().Name == "Label")
                {
                    Label l = (System.Windows.Controls.Label)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    // A null Content becomes an empty string, so after this pass the label holds
                    // "" rather than null.
                    if (l.Content == null)
                    {
                        l.Content = "";
                    }
                    else
                    {
                        // Any SystemException from converting or translating is swallowed. If it
                        // arises at the tooltip, the Content already set stays changed.
                        try
                        {
                        if (l.Content.ToString() != "")
                        {
                            l.Content = PathTextUI(l.Content.ToString());

                        }

                        if (l.ToolTip != null)
                        {
                            l.ToolTip = PathTextUI(l.ToolTip.ToString());
                        }
                        }
                        catch (SystemException)
                        {
                        }
                    }
                }
                else if (Control[i].GetType().Name == "TextBlock")
                {
                    TextBlock l = (System.Windows.Controls.TextBlock)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    // Blank text is skipped, so no lookup is made for empty blocks.
                    if (l.Text.ToString() != "")
                    {
                        l.Text = PathTextUI(l.Text);
                    }
                }
                else if (Control[i].GetType().Name == "RadioButton")
                {
                    RadioButton l = (System.Windows.Controls.RadioButton)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    if (l.Content != null && l.Content.ToString() != "")
                    {
                        l.Content = PathTextUI(l.Content.ToString());
                    }
                }
                else if (Control[i].GetType().Name == "CheckBox")
                {
                    CheckBox l = (System.Windows.Controls.CheckBox)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    if (l.Content != null)
                    {
                        if (l.Content.ToString() != "")
                        {
                            l.Content = PathTextUI(l.Content.ToString());
                        }
                    }
                }
                else if (Control[i].GetType().Name == "Button")
                {
                    Button l = (System.Windows.Controls.Button)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    // Same swallowing as for Label: a failure part way through leaves any earlier
                    // change in place and moves on to the next element.
                    try
                    {
                    if (l.Content != null && l.Content.ToString() != "")
                    {
                        l.Content = PathTextUI(l.Content.ToString());
                    }
                    if (l.ToolTip != null)
                    {
                        l.ToolTip = PathTextUI(l.ToolTip.ToString());
                    }
                    }
                    catch (SystemException)
                    { 
                    }
                }
                else if (Control[i].GetType().Name == "TextBox")
                {
                    TextBox l = (System.Windows.Controls.TextBox)(Control[i]);
                    l.FontFamily = new System.Windows.Media.FontFamily(FontName);
                    if (l.Text.ToString() != "")
                    {
                        l.Text = PathTextUI(l.Text);
                    }
                }
                else if (Control[i].GetType().Name == "Menu")
                {
                    Menu mne = (Menu)(Control[i]);
                    if (mne.Items.Count != 0)
                    {
                        for (int j = 0; mne.Items.Count > j; j++)
                        {
                           // Entries that are not MenuItem are skipped. Each MenuItem is handled
                           // together with its submenus by SetMenuItemText.
                           if (mne.Items[j] is MenuItem) SetMenuItemText((MenuItem)(mne.Items[j]));
                        }
                    }
                }
            }
        }



        public static void SetTextW(object control)
        {

            // Strings and other plain objects returned by the logical tree end the walk here.
            if (!(control is System.Windows.DependencyObject)) return;

            // A Grid is handed to SetText and not descended here, so SetText's own recursion
            // covers everything below it.
            if (control is System.Windows.Controls.Grid)
            {

                SetText(((System.Windows.Controls.Grid)(control)).Children);

                return;
            }

            // For any other element only its logical children are visited, and the element's own
            // text is not translated here. Controls that sit outside every Grid are therefore left
            // as they are.
            foreach (object child in System.Windows.LogicalTreeHelper.GetChildren(control as System.Windows.DependencyObject))
            { 
                SetTextW(child);
            }

        }


        /// <summary>
        /// Overload for a single string that gives the same result as PathTextUI.
        /// </summary>
        public static string SetText(string Control)
        {
            return PathTextUI(Control);    
        }


        /// <summary>
        /// Sets the font and translates a non-empty header, then recurses into each child MenuItem.
        /// </summary>
        public static void SetMenuItemText(MenuItem Control)
        {
            Control.FontFamily = new System.Windows.Media.FontFamily(FontName);
            if (Control.Header != null && Control.Header.ToString() != "")
            {
                Control.Header = PathTextUI(Control.Header.ToString());
            }

            MenuItem sg;
            for (int j = 0; Control.Items.Count > j; j++)
            {
                // The as cast yields null for items that are not MenuItem, and those are skipped.
                sg = Control.Items[j] as MenuItem;
                if (sg == null) continue;
                SetMenuItemText(sg);
                if (sg.Items.Count > 0)
                {
                    for (int i = 0; i < sg.Items.Count; i++)
                    {
                        if (sg.Items[i] is MenuItem) SetMenuItemText((MenuItem)sg.Items[i]);
                    }

                    
                }
            }
        }

    }
}
