/*
 * Mirrors the tabs of a SuperTabControl as a row of checkable buttons, one per tab, each holding
 * its tab in Tag. Clicking a button selects its tab, and selecting a tab checks its button.
 * Changes to a tab's visibility or text are copied to its button. Setting TabControl rebuilds the
 * buttons, and RefreshItems must be called again when tabs are added or removed.
 */
using System;
using DevComponents.DotNetBar;

namespace Lormezo.CommonControls
{
    public class TabItemPanel : ItemPanel
    {
        private SuperTabControl tabControl;

        public TabItemPanel()
        {
 
        }

        /// <summary>
        /// Setting a control rebuilds the buttons and subscribes to its tab changes, while null
        /// just leaves the panel empty.
        /// </summary>
        public SuperTabControl TabControl
        {
            get
            {
                return tabControl;
            }
            set
            {
                tabControl = value;

                RefreshItems();

                if (tabControl != null)
                {
                    tabControl.SelectedTabChanged += 
                        new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(tabControl_SelectedTabChanged);
                }
            }
        }

        /// <summary>
        /// Finds the button whose Tag is the newly selected tab. The shared option group unchecks
        /// the other buttons.
        /// </summary>
        private void tabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            foreach (ButtonItem item in this.Items)
            {
                if (item.Tag == e.NewValue) // reference Equals
                {
                    item.Checked = true;

                    break;
                }
            }
        }

        /// <summary>
        /// Clears and recreates one button per tab. Each tab gets handlers that look up its button
        /// by Tag, so a tab's later text or visibility changes reach the button it currently has.
        /// </summary>
        public void RefreshItems()
        {
            this.Items.Clear();

            if (tabControl != null)
            {
                foreach (SuperTabItem tab in tabControl.Tabs)
                {
                    ButtonItem item = new ButtonItem();
                    // Buttons in one option group behave like radio buttons, so only one stays
                    // checked.
                    item.OptionGroup = "tabgroup";
                    item.AutoCheckOnClick = true;
                    item.Text = tab.Text;
                    item.Tag = tab;
                    item.Click += new EventHandler(delegate(object s, EventArgs e)
                    {
                        ButtonItem clickItem = s as ButtonItem;

                        tabControl.SelectedTab = clickItem.Tag as SuperTabItem;
                    });

                    item.Visible = tab.Visible;
                    tab.VisibleChanged += new EventHandler(delegate(object s, EventArgs e)
                    {
                        SuperTabItem visibleChangedItem = s as SuperTabItem;

                        foreach (ButtonItem item1 in this.Items)
                        {
                            if (((SuperTabItem)item1.Tag) == visibleChangedItem)
                            {
                                item1.Visible = visibleChangedItem.Visible;
                                break;
                            }
                        }
                    });

                    tab.TextChanged += new EventHandler(delegate(object s, EventArgs e)
                    {
                        SuperTabItem itemChanged = s as SuperTabItem;

                        foreach (ButtonItem item1 in this.Items)
                        {
                            if (((SuperTabItem)item1.Tag) == itemChanged)
                            {
                                item1.Text = itemChanged.Text;
                                break;
                            }
                        }
                    });


                    this.Items.Add(item);
                }

                // The button of the selected tab is checked, or the first button if none matches.
                if (this.Items.Count > 0)
                {
                    ButtonItem selectedButton = (ButtonItem) this.Items[0];
                    foreach (ButtonItem button in this.Items)
                    {
                        if (button.Tag == tabControl.SelectedTab)
                        {
                            selectedButton = button;
                            break;
                        }
                    }
                    selectedButton.Checked = true;
                }
            }
        }
    }
}
