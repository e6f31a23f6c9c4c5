/*
 * Drives the captions, list styling and checkbox behaviour of a cleaning page built from eight
 * option groups, each a panel of checkboxes headed by a section label. ApplyLabelTexts fills every
 * caption from the string resources and then hands over to ApplyListStyles for the two result
 * lists. A right click on a section label opens panelContextMenu. Its three commands map the
 * calling label to its panel through GetPanelForLabel, which leaves the answer in the shared
 * selectedPanel field, and then check, uncheck or restore that panel's defaults. Mouse presses are
 * forwarded to a host MainForm, which SetHost must supply before any handler that calls GetHost
 * runs; the same host owns the modal dialogs and the overlay.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Win32.TaskScheduler;
using Papirkurv;
using Setup;
using DC = RALNEZO;

namespace BRIVOTO
{
    public sealed partial class DeepCleaner : UserControl
    {
        /// <summary>
        /// Assigns every visible caption from the string resources. Several getters are reused:
        /// groups five and six share all option texts except option six, option six of groups one
        /// and six share one text, option three of groups one, five and six share ResourceText142,
        /// and infoLink1 and infoLink5 share a caption. Calling this again just reassigns the same
        /// texts and reapplies the list styling at the end.
        /// </summary>
        private void ApplyLabelTexts()
        {
            headerLabel1.Text = StringResources.DeepCleanerTitle();
            headerLabel2.Text = StringResources.DeepCleanerSubtitle();
            headerLabel3.Text = StringResources.ResourceText415();
            headerLabel4.Text = StringResources.DeepCleanerSecondListHeader();
            infoLink1.Text = StringResources.DeepCleanerInfoLinks1And5Text();
            infoLink2.Text = StringResources.DeepCleanerInfoLink2Text();
            headerLabel5.Text = StringResources.DeepCleanerOptionsHeader();
            // This caption is built from a format template looked up in StringTable, with two
            // resource texts passed as arguments zero and one.
            sectionLabel1.Text = string.Format(StringTable.Get(-1082047204), StringResources.ResourceText243(), StringResources.ResourceText157());
            groupOneOption1.Text = StringResources.WindowsTempOption();
            groupOneOption2.Text = StringResources.WindowsSystemTempOption();
            groupOneOption3.Text = StringResources.ResourceText142();
            groupOneOption4.Text = StringResources.RecycleBinOption();
            groupOneOption5.Text = StringResources.WindowsLogsOption();
            groupOneOption6.Text = StringResources.DeepCleanerGroups1And6Option6();
            groupOneOption7.Text = StringResources.WindowsUserLogsOption();
            groupOneOption8.Text = StringResources.WindowsInstallerOption();
            sectionLabel2.Text = StringResources.DeepCleanerSection2Title();
            groupTwoOption1.Text = StringResources.DeepCleanerGroup2Option1();
            groupTwoOption2.Text = StringResources.DeepCleanerGroup2Option2();
            groupTwoOption3.Text = StringResources.DeepCleanerGroup2Option3();
            groupTwoOption4.Text = StringResources.DeepCleanerGroup2Option4();
            groupTwoOption5.Text = StringResources.DeepCleanerGroup2Option5();
            sectionLabel3.Text = StringResources.DeepCleanerSection3Title();
            groupThreeOption1.Text = StringResources.DeepCleanerGroup3Option1();
            groupThreeOption2.Text = StringResources.DeepCleanerGroup3Option2();
            groupThreeOption3.Text = StringResources.DeepCleanerGroup3Option3();
            groupThreeOption4.Text = StringResources.DeepCleanerGroup3Option4();
            groupThreeOption5.Text = StringResources.DeepCleanerGroup3Option5();
            groupThreeOption6.Text = StringResources.DeepCleanerGroup3Option6();
            groupThreeOption7.Text = StringResources.DeepCleanerGroup3Option7();
            groupThreeOption8.Text = StringResources.DeepCleanerGroup3Option8();
            groupThreeOption9.Text = StringResources.DeepCleanerGroup3Option9();
            groupThreeOption10.Text = StringResources.DeepCleanerGroup3Option10();
            groupThreeOption11.Text = StringResources.DeepCleanerGroup3Option11();
            sectionLabel4.Text = StringResources.DeepCleanerSection4Title();
            groupFourOption1.Text = StringResources.DeepCleanerGroup4Option1();
            groupFourOption2.Text = StringResources.DeepCleanerGroup4Option2();
            groupFourOption3.Text = StringResources.DeepCleanerGroup4Option3();
            groupFourOption4.Text = StringResources.DeepCleanerGroup4Option4();
            infoLink3.Text = StringResources.DeepCleanerInfoLink3Text();
            infoLink4.Text = StringResources.DeepCleanerInfoLink4Text();
            infoLink5.Text = StringResources.DeepCleanerInfoLinks1And5Text();
            infoLink6.Text = StringResources.DeepCleanerInfoLink6Text();
            infoLink7.Text = StringResources.DeepCleanerResetDefaultsLinkText();
            pageLabel1.Text = StringResources.DeepCleanerPageLabel1();
            pageLabel2.Text = StringResources.DeepCleanerPageLabel2();
            pageLabel3.Text = StringResources.DeepCleanerPageLabel3();
            pageLabel4.Text = StringResources.DeepCleanerPageLabel4();
            pageLabel5.Text = StringResources.DeepCleanerPageLabel5();
            // Both lists share the first two column captions, and only the found list has a third
            // column.
            foundDescriptionColumn.Text = cleanedDescriptionColumn.Text = StringResources.DescriptionColumnHeader();
            foundSizeColumn.Text = cleanedSizeColumn.Text = StringResources.SizeColumnHeader();
            foundPathColumn.Text = StringResources.FullPathColumnHeader();
            sectionLabel5.Text = StringResources.ResourceText149();
            groupFiveOption1.Text = StringResources.DeepCleanerGroups5And6Option1();
            groupFiveOption2.Text = StringResources.DeepCleanerGroups5And6Option2();
            groupFiveOption3.Text = StringResources.ResourceText142();
            groupFiveOption4.Text = StringResources.DeepCleanerGroups5And6Option4();
            groupFiveOption5.Text = StringResources.DeepCleanerGroups5And6Option5();
            groupFiveOption6.Text = StringResources.DeepCleanerGroup5Option6();
            groupFiveOption7.Text = StringResources.DeepCleanerGroups5And6Option7();
            groupFiveOption8.Text = StringResources.DeepCleanerGroups5And6Option8();
            groupFiveOption9.Text = StringResources.DeepCleanerGroups5And6Option9();
            sectionLabel6.Text = StringResources.ResourceText151();
            groupSixOption1.Text = StringResources.DeepCleanerGroups5And6Option1();
            groupSixOption2.Text = StringResources.DeepCleanerGroups5And6Option2();
            groupSixOption3.Text = StringResources.ResourceText142();
            groupSixOption4.Text = StringResources.DeepCleanerGroups5And6Option4();
            groupSixOption5.Text = StringResources.DeepCleanerGroups5And6Option5();
            groupSixOption6.Text = StringResources.DeepCleanerGroups1And6Option6();
            groupSixOption7.Text = StringResources.DeepCleanerGroups5And6Option7();
            groupSixOption8.Text = StringResources.DeepCleanerGroups5And6Option8();
            groupSixOption9.Text = StringResources.DeepCleanerGroups5And6Option9();
            sectionLabel7.Text = StringResources.DeepCleanerSection7Title();
            groupSevenOption1.Text = StringResources.DeepCleanerGroup7Option1();
            groupSevenOption2.Text = StringResources.DeepCleanerGroup7Option2();
            groupSevenOption3.Text = StringResources.DeepCleanerGroup7Option3();
            groupSevenOption4.Text = StringResources.DeepCleanerGroup7Option4();
            sectionLabel8.Text = StringResources.DeepCleanerSection8Title();
            groupEightOption1.Text = StringResources.DeepCleanerGroup8Option1();
            groupEightOption2.Text = StringResources.DeepCleanerGroup8Option2();
            groupEightOption3.Text = StringResources.DeepCleanerGroup8Option3();
            // List styling runs last, so the lists are themed again every time the captions are
            // set.
            ApplyListStyles();
        }

        /// <summary>
        /// Applies the theme's list font and text colour to both result lists and gives them a
        /// header style whose hot and pressed backgrounds come from the theme.
        /// </summary>
        private void ApplyListStyles()
        {
            foundListView.Font = ThemeData.Theme.ListFont;
            foundListView.ForeColor = ThemeData.Theme.ListForeColor;
            cleanedListView.Font = ThemeData.Theme.ListFont;
            cleanedListView.ForeColor = ThemeData.Theme.ListForeColor;

            // One HeaderFormatStyle object is assigned to both lists, so their Hot and Pressed
            // colours are shared. The second pair of assignments writes the same values onto the
            // same object, and a later change made through either list shows on both.
            HeaderFormatStyle style = new HeaderFormatStyle();

            foundListView.HeaderFormatStyle = style;
            foundListView.HeaderFormatStyle.Hot.BackColor = ThemeData.Theme.HeaderHotBackColor;
            foundListView.HeaderFormatStyle.Pressed.BackColor = ThemeData.Theme.HeaderPressedBackColor;

            cleanedListView.HeaderFormatStyle = style;
            cleanedListView.HeaderFormatStyle.Hot.BackColor = ThemeData.Theme.HeaderHotBackColor;
            cleanedListView.HeaderFormatStyle.Pressed.BackColor = ThemeData.Theme.HeaderPressedBackColor;
        }

        /// <summary>
        /// Returns the MainForm stored by SetHost; the handlers below that reach the host depend on
        /// SetHost having been called first.
        /// </summary>
        private MainForm GetHost()
        {
            return host;
        }

        /// <summary>
        /// Stores the host that GetHost returns; call it before any mouse, menu or dialog handler
        /// in this control that reaches the host.
        /// </summary>
        public void SetHost(MainForm value)
        {
            host = value;
        }

        /// <summary>
        /// Reads the flag that OnCheckBoxMouseDown raises on a right press and OnCheckBoxMouseUp
        /// clears, so one press opens the context menu at most once until the button is released.
        /// </summary>
        private bool IsContextBlocked()
        {
            return contextBlocked;
        }

        private void SetContextBlocked(bool value)
        {
            contextBlocked = value;
        }

        /// <summary>
        /// Decides whether a press on a checkbox opens the context menu, is swallowed, or is passed
        /// on to this control's own OnMouseDown. An unblocked right press raises the block, shows
        /// panelContextMenu and is then forwarded. An unblocked left press returns at once without
        /// forwarding. Any other button, and any press while blocked, is just forwarded. Example: a
        /// right press shows the menu and blocks, a left press made before release is forwarded
        /// because the block is set, and the release clears the block.
        /// </summary>
        private void OnCheckBoxMouseDown(object sender, MouseEventArgs args)
        {
            bool rightPress = args.Button == MouseButtons.Right && !IsContextBlocked();
            if (rightPress)
            {
                SetContextBlocked(true);
                bool hasMenu = panelContextMenu != null;
                if (hasMenu)
                {
                    // Cursor.Position is in screen coordinates, so the menu opens at the pointer
                    // rather than at a spot relative to the sender.
                    panelContextMenu.Show(sender, Cursor.Position);
                }
                else
                {
                    panelContextMenu?.Close();
                }
            }
            else
            {
                // A left press reaches OnMouseDown only while the block is set; when unblocked it
                // returns here and the base handler never sees it.
                bool leftPress = args.Button == MouseButtons.Left && !IsContextBlocked();
                if (leftPress)
                {
                    return;
                }
            }
            // Reached for right presses after the menu opens, for presses made while blocked, and
            // for middle or other buttons.
            this.OnMouseDown(args);
        }

        /// <summary>
        /// Clears the block on every release, whatever the button, so the next right press can open
        /// the menu again, then forwards the release to OnMouseUp.
        /// </summary>
        private void OnCheckBoxMouseUp(object sender, MouseEventArgs args)
        {
            SetContextBlocked(false);
            this.OnMouseUp(args);
        }

        public void ResetView()
        {
        }

        /// <summary>
        /// Passes the mouse event unchanged to the host's HandleTitleBarPress; what that does with
        /// it is up to MainForm.
        /// </summary>
        private void OnHostMouseDown(object sender, MouseEventArgs args)
        {
            GetHost().HandleTitleBarPress(args);
        }

        /// <summary>
        /// Passes the release unchanged to the host's HandleWindowButtons.
        /// </summary>
        private void OnHostMouseUp(object sender, MouseEventArgs args)
        {
            GetHost().HandleWindowButtons(args);
        }

        /// <summary>
        /// Shows the modal CreatePointDialog over a host overlay and, depending on the choice the
        /// user made, follows it with a RenewalDialog. The error count and size given to the dialog
        /// come from Mutual only when the errors file exists.
        /// </summary>
        private void ShowCleanDialog()
        {
            int errorCount = 0;
            string size = string.Empty;
            // Example: with no errors file the dialog is built with errorCount 0 and an empty
            // size, whatever Mutual currently holds.
            if (File.Exists(Mutual.DeepCleanErrorsPath))
            {
                errorCount = Mutual.DeepCleanerErrorCount;
                size = Mutual.DeepCleanerSize;
            }

            // The host's NeedsRenewal flag goes to this dialog and to any RenewalDialog shown
            // below.
            var dialog = new CreatePointDialog(errorCount, size, GetHost().Config.NeedsRenewal);

            // The overlay is shown before the modal dialog. ShowDialog blocks until the dialog
            // closes, so the choice is read only after the user has finished.
            GetHost().ShowOverlay();
            dialog.ShowDialog(GetHost());

            var choice = dialog.GetChoice();
            switch (choice)
            {
                // The size-update and close choices lead to the same renewal dialog, which gets
                // the host through SetHost and is owned by it.
                case CreatePointDialog.CreatePointChoice.cUpdateSize:
                case CreatePointDialog.CreatePointChoice.cClose:
                    var renewalDialog = new RenewalDialog(GetHost().Config.NeedsRenewal);
                    renewalDialog.SetHost(GetHost());
                    renewalDialog.ShowDialog(GetHost());
                    GetHost().HideOverlay();
                    break;
                case CreatePointDialog.CreatePointChoice.cBuy:
                    // Buy first opens the purchase link from the host config through Reviver, then
                    // shows the same renewal dialog as the close path.
                    Reviver.OpenReviverUrl(ReviverType.DeepCleaner, GetHost().Config.Buylink);

                    renewalDialog = new RenewalDialog(GetHost().Config.NeedsRenewal);
                    renewalDialog.SetHost(GetHost());
                    renewalDialog.ShowDialog(GetHost());
                    GetHost().HideOverlay();
                    break;
                case CreatePointDialog.CreatePointChoice.cDoNotDelete:
                    GetHost().HideOverlay();
                    break;
                // Any choice outside the four handled values throws, so a new CreatePointChoice
                // member needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // HideOverlay runs once more after the switch on every path that does not throw.
            GetHost().HideOverlay();
        }

        /// <summary>
        /// Picks the info text according to which link raised the event and shows it in a modal
        /// InfoDialog tied to the host. The message parameter is overwritten at once, so the text
        /// depends only on sender. Links two and six share one text. Links one and five use the
        /// same StringTable template, filled with a shared intro, a line break and their own
        /// detail. Any other sender gets an empty message.
        /// </summary>
        private void ShowInfoDialog(object sender, string message)
        {
            message = string.Empty;

            bool isSecondInfo = sender == infoLink2 || sender == infoLink6;
            if (isSecondInfo)
            {
                message = string.Format(StringResources.DeepCleanerInfoLinks2And6Message());
            }
            else if (sender == infoLink1)
            {
                // The template takes three arguments, indexes zero to two: the intro,
                // Environment.NewLine and the link's own detail text.
                message = string.Format(StringTable.Get(-1082044947), StringResources.DeepCleanerInfoIntro(), Environment.NewLine, StringResources.DeepCleanerInfoLink1Detail());
            }
            else if (sender == infoLink5)
            {
                message = string.Format(StringTable.Get(-1082044947), StringResources.DeepCleanerInfoIntro(), Environment.NewLine, StringResources.DeepCleanerInfoLink5Detail());
            }

            // The dialog is kept in a field, so it replaces any earlier reference each time; it is
            // disposed once closed.
            infoDialog = new InfoDialog(message, GetHost(), true);
            infoDialog.ShowDialog();
            infoDialog.Dispose();
        }

        /// <summary>
        /// Ignores which control raised the event and always opens the host's ContextMenu anchored
        /// on menuButton.
        /// </summary>
        private void ShowMenuForLabel(object sender, EventArgs args)
        {
            GetHost().ContextMenu.Show(menuButton);
        }

        /// <summary>
        /// Swaps the icon of the section label that raised the event for the hover icon. Each of
        /// the eight labels is tested in turn, at most one can match, and a sender that is none of
        /// them changes nothing. ApplyPlainIcons is the counterpart that restores the normal icon.
        /// </summary>
        private void ApplyHoverIcons(object sender, EventArgs args)
        {
            if (sender == sectionLabel1)
            {
                sectionLabel1.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel2)
            {
                sectionLabel2.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel3)
            {
                sectionLabel3.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel4)
            {
                sectionLabel4.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel5)
            {
                sectionLabel5.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel6)
            {
                sectionLabel6.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel7)
            {
                sectionLabel7.Image = MediaResources.SectionHoverIcon();
            }

            if (sender == sectionLabel8)
            {
                sectionLabel8.Image = MediaResources.SectionHoverIcon();
            }
        }

        /// <summary>
        /// Puts the normal section icon back on whichever of the eight section labels raised the
        /// event; other senders are ignored.
        /// </summary>
        private void ApplyPlainIcons(object sender, EventArgs args)
        {
            if (sender == sectionLabel1)
            {
                sectionLabel1.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel2)
            {
                sectionLabel2.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel3)
            {
                sectionLabel3.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel4)
            {
                sectionLabel4.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel5)
            {
                sectionLabel5.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel6)
            {
                sectionLabel6.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel7)
            {
                sectionLabel7.Image = MediaResources.SectionIcon();
            }

            if (sender == sectionLabel8)
            {
                sectionLabel8.Image = MediaResources.SectionIcon();
            }
        }

        /// <summary>
        /// Only the right button opens panelContextMenu, anchored on the sender; the left button
        /// and all other buttons fall through with no effect. Unlike OnCheckBoxMouseDown, this path
        /// does not touch the contextBlocked flag.
        /// </summary>
        private void ShowMenuOnRightClick(object sender, MouseEventArgs args)
        {
            switch (args.Button)
            {
                case MouseButtons.Left:

                    break;
                case MouseButtons.Right:
                    panelContextMenu.Show(sender);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a section label to the panel of checkboxes it heads by comparing label.Name against
        /// eight names from StringTable, tested in order with the first match winning. The result
        /// is stored in the shared selectedPanel field as well as returned, and the callers in this
        /// file ignore the return value and read the field. When no name matches, the field is left
        /// as it was, so it still holds the panel from the last successful lookup, or its initial
        /// value if there was none.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel GetPanelForLabel(ComponentFactory.Krypton.Toolkit.KryptonWrapLabel label)
        {
            // The section label's Name must equal one of these table strings for the menu commands
            // to reach its panel.
            bool isGroupOne = label.Name == StringTable.Get(-1082047188);
            if (isGroupOne)
            {
                selectedPanel = groupOnePanel;
            }
            else
            {
                bool isGroupTwo = label.Name == StringTable.Get(-1082047291);
                if (isGroupTwo)
                {
                    selectedPanel = groupTwoPanel;
                }
                else
                {
                    bool isGroupThree = label.Name == StringTable.Get(-1082047267);
                    if (isGroupThree)
                    {
                        selectedPanel = groupThreePanel;
                    }
                    else
                    {
                        bool isGroupFour = label.Name == StringTable.Get(-1082047252);
                        if (isGroupFour)
                        {
                            selectedPanel = groupFourPanel;
                        }
                        else
                        {
                            bool isGroupFive = label.Name == StringTable.Get(-1082047235);
                            if (isGroupFive)
                            {
                                selectedPanel = groupFivePanel;
                            }
                            else
                            {
                                bool isGroupSix = label.Name == StringTable.Get(-1082047347);
                                if (isGroupSix)
                                {
                                    selectedPanel = groupSixPanel;
                                }
                                else
                                {
                                    bool isGroupSeven = label.Name == StringTable.Get(-1082047322);
                                    if (isGroupSeven)
                                    {
                                        selectedPanel = groupSevenPanel;
                                    }
                                    else
                                    {
                                        bool isGroupEight = label.Name == StringTable.Get(-1082047301);
                                        if (isGroupEight)
                                        {
                                            selectedPanel = groupEightPanel;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns the field, which can be a panel picked by an earlier call when this label
            // matched nothing.
            return selectedPanel;
        }

        /// <summary>
        /// Handler for the menu's check command: finds which label opened the menu and checks every
        /// box on that label's panel.
        /// </summary>
        private void CheckPanelFromMenu(object sender, EventArgs args)
        {
            // The handlers read panelContextMenu.Caller to learn what opened the menu; if it is
            // not a KryptonWrapLabel, the command does nothing.
            var label = panelContextMenu.Caller as ComponentFactory.Krypton.Toolkit.KryptonWrapLabel;
            if (label == null)
            {
                return;
            }

            // The lookup leaves its result in selectedPanel, which the next line reads, so these
            // two calls must stay in this order.
            GetPanelForLabel(label);
            SetPanelCheckStates(selectedPanel, true);
        }

        /// <summary>
        /// Sets every checkbox directly inside panel to the requested state, restyles it, and then
        /// calls RefreshSelection once. Only direct children whose runtime type is exactly
        /// KryptonCheckBox are handled, so boxes in nested containers and subclasses of
        /// KryptonCheckBox are skipped. Boxes already in the target state are left alone, so a
        /// check request on a fully checked panel changes nothing before RefreshSelection.
        /// </summary>
        private void SetPanelCheckStates(ComponentFactory.Krypton.Toolkit.KryptonPanel panel, bool check)
        {
            foreach (Control control in panel.Controls)
            {
                bool isCheckBox = control.GetType() == typeof(ComponentFactory.Krypton.Toolkit.KryptonCheckBox);
                if (isCheckBox)
                {
                    // A box needs checking only when check is true and the box is currently
                    // unchecked; otherwise the else branch tests whether it needs unchecking.
                    bool mustCheck = !((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Checked && check;
                    // OnOptionCheckedChanged is detached before Checked changes, so setting the
                    // property does not raise it through CheckedChanged; removing a handler that
                    // is not attached is a no-op in C#. The box then gets black text and the
                    // checked image for its normal, tracking and pressed looks.
                    if (mustCheck)
                    {
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).CheckedChanged -= OnOptionCheckedChanged;
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Checked = true;
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).StateCommon.ShortText.Color1 = Color.Black;
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.CheckedNormal = MediaResources.CheckBoxCheckedImage();
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.CheckedTracking = MediaResources.CheckBoxCheckedImage();
                        ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.CheckedPressed = MediaResources.CheckBoxCheckedImage();

                        // These nineteen boxes are exactly the ones the ResetGroup methods leave
                        // off by default. For them, OnOptionCheckedChanged is called directly with
                        // null event args after the change; the other boxes get no handler call.
                        // The same list appears again in the unchecking branch, and the two copies
                        // must stay identical.
                        bool isSpecial = control == groupOneOption8 ||
                              control == groupFiveOption8 ||
                              control == groupSixOption8 ||
                              control == groupTwoOption5 ||
                              control == groupFourOption1 ||
                              control == groupFourOption3 ||
                              control == groupOneOption7 ||
                              control == groupFiveOption7 ||
                              control == groupSixOption7 ||
                              control == groupThreeOption7 ||
                              control == groupThreeOption8 ||
                              control == groupThreeOption9 ||
                              control == groupThreeOption10 ||
                              control == groupThreeOption11 ||
                              control == groupFourOption2 ||
                              control == groupFourOption4 ||
                              control == groupFiveOption6 ||
                              control == groupFiveOption9 || 
                              control == groupSixOption9;
                        if (isSpecial)
                        {
                            // Example: checking group four from the menu turns all four of its
                            // boxes on, and because all four are in the list,
                            // OnOptionCheckedChanged runs four times with args null, so that
                            // handler has to cope with a null args value.
                            OnOptionCheckedChanged(control, null);
                        }
                    }
                    else
                    {
                        // Unchecking mirrors the checking branch, except that the text turns grey
                        // (RGB 150, 150, 150) and the unchecked images are set instead.
                        bool mustUncheck = ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Checked && !check;
                        if (mustUncheck)
                        {
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).CheckedChanged -= OnOptionCheckedChanged;
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Checked = false;
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
                            ((ComponentFactory.Krypton.Toolkit.KryptonCheckBox)control).Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
                            bool isSpecial = control == groupOneOption8 ||
                              control == groupFiveOption8 ||
                              control == groupSixOption8 ||
                              control == groupTwoOption5 ||
                              control == groupFourOption1 ||
                              control == groupFourOption3 ||
                              control == groupOneOption7 ||
                              control == groupFiveOption7 ||
                              control == groupSixOption7 ||
                              control == groupThreeOption7 ||
                              control == groupThreeOption8 ||
                              control == groupThreeOption9 ||
                              control == groupThreeOption10 ||
                              control == groupThreeOption11 ||
                              control == groupFourOption2 ||
                              control == groupFourOption4 ||
                              control == groupFiveOption6 ||
                              control == groupFiveOption9 || 
                              control == groupSixOption9;
                            // The same nineteen boxes as above; unchecking one of them also calls
                            // OnOptionCheckedChanged directly with null args.
                            if (isSpecial)
                            {
                                OnOptionCheckedChanged(control, null);
                            }
                        }
                    }
                }
            }

            // RefreshSelection runs once after the whole panel has been processed, even when no
            // box changed.
            RefreshSelection();
        }

        /// <summary>
        /// Handler for the menu's uncheck command; it uses the same label lookup as
        /// CheckPanelFromMenu and passes check as false.
        /// </summary>
        private void UncheckPanelFromMenu(object sender, EventArgs args)
        {
            var label = panelContextMenu.Caller as ComponentFactory.Krypton.Toolkit.KryptonWrapLabel;
            if (label == null)
            {
                return;
            }

            GetPanelForLabel(label);
            SetPanelCheckStates(selectedPanel, false);
        }

        /// <summary>
        /// Handler for the menu's defaults command: resolves the calling label's panel and restores
        /// that group's default states.
        /// </summary>
        private void ApplyPanelDefaultsFromMenu(object sender, EventArgs args)
        {
            var label = panelContextMenu.Caller as ComponentFactory.Krypton.Toolkit.KryptonWrapLabel;
            if (label == null)
            {
                return;
            }

            GetPanelForLabel(label);
            // Passes the same selectedPanel field that GetPanelForLabel has just written.
            DispatchPanelReset(selectedPanel);
        }

        /// <summary>
        /// Picks one of the eight ResetGroup methods by comparing panel against each group panel.
        /// The choice sits inside a loop over the panel's children, so the matching reset runs once
        /// for each direct child whose type is exactly KryptonCheckBox. A panel with nine boxes is
        /// reset nine times, each run giving the same state. A panel with no such children, or one
        /// that is none of the eight, is not reset at all.
        /// </summary>
        private void DispatchPanelReset(ComponentFactory.Krypton.Toolkit.KryptonPanel panel)
        {
            foreach (Control control in panel.Controls)
            {
                bool isCheckBox = control.GetType() == typeof(ComponentFactory.Krypton.Toolkit.KryptonCheckBox);
                if (isCheckBox)
                {
                    bool isGroupOne = panel == groupOnePanel;
                    if (isGroupOne)
                    {
                        ResetGroupOneDefaults();
                    }
                    else
                    {
                        bool isGroupTwo = panel == groupTwoPanel;
                        if (isGroupTwo)
                        {
                            ResetGroupTwoDefaults();
                        }
                        else
                        {
                            bool isGroupThree = panel == groupThreePanel;
                            if (isGroupThree)
                            {
                                ResetGroupThreeDefaults();
                            }
                            else
                            {
                                bool isGroupFour = panel == groupFourPanel;
                                if (isGroupFour)
                                {
                                    ResetGroupFourDefaults();
                                }
                                else
                                {
                                    bool isGroupFive = panel == groupFivePanel;
                                    if (isGroupFive)
                                    {
                                        ResetGroupFiveDefaults();
                                    }
                                    else
                                    {
                                        bool isGroupSix = panel == groupSixPanel;
                                        if (isGroupSix)
                                        {
                                            ResetGroupSixDefaults();
                                        }
                                        else
                                        {
                                            bool isGroupSeven = panel == groupSevenPanel;
                                            if (isGroupSeven)
                                            {
                                                ResetGroupSevenDefaults();
                                            }
                                            else
                                            {
                                                bool isGroupEight = panel == groupEightPanel;
                                                if (isGroupEight)
                                                {
                                                    ResetGroupEightDefaults();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default for group one: options one to six on, seven and eight off. Only the two off
        /// options are restyled with grey text and unchecked images; the on options keep whatever
        /// styling they already had.
        /// </summary>
        private void ResetGroupOneDefaults()
        {
            // Unlike SetPanelCheckStates, these assignments do not detach OnOptionCheckedChanged
            // first, so any handler attached to CheckedChanged runs for each box whose state
            // actually changes.
            groupOneOption1.Checked = true;
            groupOneOption2.Checked = true;
            groupOneOption3.Checked = true;
            groupOneOption4.Checked = true;
            groupOneOption5.Checked = true;
            groupOneOption6.Checked = true;
            groupOneOption7.Checked = false;
            groupOneOption8.Checked = false;
            groupOneOption7.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupOneOption7.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupOneOption7.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupOneOption7.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupOneOption8.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupOneOption8.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupOneOption8.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupOneOption8.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Default for group two: options one to four on and option five off, with only option five
        /// restyled grey.
        /// </summary>
        private void ResetGroupTwoDefaults()
        {
            groupTwoOption1.Checked = true;
            groupTwoOption2.Checked = true;
            groupTwoOption3.Checked = true;
            groupTwoOption4.Checked = true;
            groupTwoOption5.Checked = false;
            groupTwoOption5.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupTwoOption5.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupTwoOption5.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupTwoOption5.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Default for group three: options one to six on and seven to eleven off; the five off
        /// options get grey text and unchecked images.
        /// </summary>
        private void ResetGroupThreeDefaults()
        {
            groupThreeOption1.Checked = true;
            groupThreeOption2.Checked = true;
            groupThreeOption3.Checked = true;
            groupThreeOption4.Checked = true;
            groupThreeOption5.Checked = true;
            groupThreeOption6.Checked = true;
            groupThreeOption7.Checked = false;
            groupThreeOption8.Checked = false;
            groupThreeOption9.Checked = false;
            groupThreeOption10.Checked = false;
            groupThreeOption11.Checked = false;
            groupThreeOption7.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupThreeOption7.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption7.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption7.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption8.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupThreeOption8.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption8.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption8.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption9.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupThreeOption9.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption9.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption9.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption10.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupThreeOption10.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption10.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption10.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption11.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupThreeOption11.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption11.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupThreeOption11.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Default for group four: every option is off, so all four boxes get the grey text and
        /// unchecked images.
        /// </summary>
        private void ResetGroupFourDefaults()
        {
            groupFourOption1.Checked = false;
            groupFourOption2.Checked = false;
            groupFourOption3.Checked = false;
            groupFourOption4.Checked = false;
            groupFourOption1.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFourOption1.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFourOption1.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFourOption1.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFourOption2.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFourOption2.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFourOption2.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFourOption2.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFourOption3.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFourOption3.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFourOption3.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFourOption3.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFourOption4.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFourOption4.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFourOption4.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFourOption4.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Default for group five: options one to five on and six to nine off, with the four off
        /// options restyled grey.
        /// </summary>
        private void ResetGroupFiveDefaults()
        {
            groupFiveOption1.Checked = true;
            groupFiveOption2.Checked = true;
            groupFiveOption3.Checked = true;
            groupFiveOption4.Checked = true;
            groupFiveOption5.Checked = true;
            groupFiveOption6.Checked = false;
            groupFiveOption7.Checked = false;
            groupFiveOption8.Checked = false;
            groupFiveOption9.Checked = false;
            groupFiveOption6.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFiveOption6.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption6.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption6.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption7.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFiveOption7.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption7.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption7.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption8.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFiveOption8.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption8.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption8.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption9.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupFiveOption9.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption9.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupFiveOption9.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Default: options one to six are on and seven to nine are off. The off options get the
        /// grey unchecked styling.
        /// </summary>
        private void ResetGroupSixDefaults()
        {
            groupSixOption1.Checked = true;
            groupSixOption2.Checked = true;
            groupSixOption3.Checked = true;
            groupSixOption4.Checked = true;
            groupSixOption5.Checked = true;
            // Option six is on here but off in group five, even though the two groups share their
            // other option texts.
            groupSixOption6.Checked = true;
            groupSixOption7.Checked = false;
            groupSixOption8.Checked = false;
            groupSixOption9.Checked = false;
            groupSixOption7.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupSixOption7.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupSixOption7.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupSixOption7.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupSixOption8.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupSixOption8.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupSixOption8.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupSixOption8.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
            groupSixOption9.StateCommon.ShortText.Color1 = Color.FromArgb(150, 150, 150);
            groupSixOption9.Images.UncheckedNormal = MediaResources.CheckBoxUncheckedImage();
            groupSixOption9.Images.UncheckedTracking = MediaResources.CheckBoxUncheckedImage();
            groupSixOption9.Images.UncheckedPressed = MediaResources.CheckBoxUncheckedImage();
        }

        /// <summary>
        /// Every option in this group defaults to on.
        /// </summary>
        private void ResetGroupSevenDefaults()
        {
            // No restyling happens here, so unless a CheckedChanged handler changes them, the
            // boxes keep their earlier text colour and images, including the grey set by an
            // earlier uncheck.
            groupSevenOption1.Checked = true;
            groupSevenOption2.Checked = true;
            groupSevenOption3.Checked = true;
            groupSevenOption4.Checked = true;
        }

        /// <summary>
        /// Every option in this group defaults to on.
        /// </summary>
        private void ResetGroupEightDefaults()
        {
            // As in group seven, these boxes are only switched on, with no colour or image
            // changes.
            groupEightOption1.Checked = true;
            groupEightOption2.Checked = true;
            groupEightOption3.Checked = true;
        }
    }
}
