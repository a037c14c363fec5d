using System;
using System.Windows.Forms;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    public partial class ZoneConfigurationPage : UserControl
    {
        /// <summary>
        /// Fills the per-channel controls from the selected zone's recipe. Channels 1 to 6 are
        /// filled only when the instrument has at least six channels, and channels 7 and 8 only
        /// when it has exactly eight. The handlers are detached first and reattached last, so
        /// filling the boxes raises no change events. Without that, the handlers would write the
        /// values straight back into the recipe and mark the zone as modified just because it was
        /// displayed.
        /// </summary>
        private void UpdateChannelControls()
        {
            // The recipe is read before any guard, so selectedZone and its Recipe must not be null
            // when this method is called.
            JsonRecipe recipe = selectedZone.Recipe;

            // Temporarily remove the event handlers for the channel related controls.
            uxChannelEnable1.CheckedChanged -= uxChannelEnable_CheckedChanged;

            // The at-rest and in-operation action handlers are each attached to two text boxes,
            // the main one and the Classify one. Both boxes must be detached here and reattached
            // below, or the one still attached would fire while the other is being filled.
            uxAtRestAlertThreshold1.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold1.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold1.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold1.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            // The Classify boxes share the main at-rest and in-operation action handlers. Editing
            // either box therefore goes through the same handler as its partner box.
            uxClassifyAtRestActionThreshold1.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold1.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold1.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable2.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold2.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold2.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold2.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold2.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold2.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold2.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold2.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable3.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold3.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold3.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold3.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold3.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold3.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold3.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold3.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable4.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold4.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold4.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold4.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold4.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold4.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold4.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold4.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable5.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold5.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold5.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold5.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold5.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold5.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold5.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold5.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable6.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold6.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold6.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold6.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold6.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold6.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold6.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold6.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable7.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold7.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold7.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold7.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold7.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold7.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold7.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold7.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable8.CheckedChanged -= uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold8.TextChanged -= uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold8.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold8.TextChanged -= uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold8.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold8.TextChanged -= uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold8.TextChanged -= uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold8.TextChanged -= uxChannelAsBuiltActionThreshold_TextChanged;

            // Initialize the status of the controls.
            bool enabled = false;

            // Any instrument with six or more channels gets channels 1 to 6. The arrays in the
            // recipe must then hold at least six entries, or indexing below throws.
            if (instrument.NumberOfChannels >= 6)
            {
                // Initialize the status of the controls.
                enabled = recipe.ChannelEnable[0];

                // ChannelSizes are divided by 1000.0 for display, so a stored 500 shows as 0.5 and
                // 5000 as 5. Because the division is in floating point, a value like 300 shows as
                // 0.3 and not as 0. ToString uses the current culture, so the decimal separator
                // follows the machine's settings.
                uxChannelSize1.Text = (recipe.ChannelSizes[0] / 1000.0).ToString();
                // The size box and every limit box follow the channel's enable flag. The enable
                // checkbox itself is always left enabled so the channel can be switched back on.
                uxChannelSize1.Enabled = enabled;
                uxChannelEnable1.Checked = enabled;
                uxChannelEnable1.Enabled = true;

                uxAtRestAlertThreshold1.Text = recipe.AtRestAlertThreshold[0].ToString();
                uxAtRestAlertThreshold1.Enabled = enabled;
                uxAtRestActionThreshold1.Text = recipe.AtRestActionThreshold[0].ToString();
                uxAtRestActionThreshold1.Enabled = enabled;
                uxInOperationAlertThreshold1.Text = recipe.InOperationAlertThreshold[0].ToString();
                uxInOperationAlertThreshold1.Enabled = enabled;
                uxInOperationActionThreshold1.Text = recipe.InOperationActionThreshold[0].ToString();
                uxInOperationActionThreshold1.Enabled = enabled;

                // The Classify at-rest and in-operation boxes show the same recipe values as the
                // main action boxes above. Only the as-built limit has no matching box in the main
                // group.
                uxClassifyAtRestActionThreshold1.Text = recipe.AtRestActionThreshold[0].ToString();
                uxClassifyAtRestActionThreshold1.Enabled = enabled;
                uxClassifyInOperationActionThreshold1.Text = recipe.InOperationActionThreshold[0].ToString();
                uxClassifyInOperationActionThreshold1.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold1.Text = recipe.AsBuiltActionThreshold[0].ToString();
                uxClassifyAsBuiltActionThreshold1.Enabled = enabled;

                enabled = recipe.ChannelEnable[1];

                uxChannelSize2.Text = (recipe.ChannelSizes[1] / 1000.0).ToString();
                uxChannelSize2.Enabled = enabled;
                uxChannelEnable2.Checked = enabled;
                uxChannelEnable2.Enabled = true;

                uxAtRestAlertThreshold2.Text = recipe.AtRestAlertThreshold[1].ToString();
                uxAtRestAlertThreshold2.Enabled = enabled;
                uxAtRestActionThreshold2.Text = recipe.AtRestActionThreshold[1].ToString();
                uxAtRestActionThreshold2.Enabled = enabled;
                uxInOperationAlertThreshold2.Text = recipe.InOperationAlertThreshold[1].ToString();
                uxInOperationAlertThreshold2.Enabled = enabled;
                uxInOperationActionThreshold2.Text = recipe.InOperationActionThreshold[1].ToString();
                uxInOperationActionThreshold2.Enabled = enabled;

                uxClassifyAtRestActionThreshold2.Text = recipe.AtRestActionThreshold[1].ToString();
                uxClassifyAtRestActionThreshold2.Enabled = enabled;
                uxClassifyInOperationActionThreshold2.Text = recipe.InOperationActionThreshold[1].ToString();
                uxClassifyInOperationActionThreshold2.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold2.Text = recipe.AsBuiltActionThreshold[1].ToString();
                uxClassifyAsBuiltActionThreshold2.Enabled = enabled;

                enabled = recipe.ChannelEnable[2];

                uxChannelSize3.Text = (recipe.ChannelSizes[2] / 1000.0).ToString();
                uxChannelSize3.Enabled = enabled;
                uxChannelEnable3.Checked = enabled;
                uxChannelEnable3.Enabled = true;

                uxAtRestAlertThreshold3.Text = recipe.AtRestAlertThreshold[2].ToString();
                uxAtRestAlertThreshold3.Enabled = enabled;
                uxAtRestActionThreshold3.Text = recipe.AtRestActionThreshold[2].ToString();
                uxAtRestActionThreshold3.Enabled = enabled;
                uxInOperationAlertThreshold3.Text = recipe.InOperationAlertThreshold[2].ToString();
                uxInOperationAlertThreshold3.Enabled = enabled;
                uxInOperationActionThreshold3.Text = recipe.InOperationActionThreshold[2].ToString();
                uxInOperationActionThreshold3.Enabled = enabled;

                uxClassifyAtRestActionThreshold3.Text = recipe.AtRestActionThreshold[2].ToString();
                uxClassifyAtRestActionThreshold3.Enabled = enabled;
                uxClassifyInOperationActionThreshold3.Text = recipe.InOperationActionThreshold[2].ToString();
                uxClassifyInOperationActionThreshold3.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold3.Text = recipe.AsBuiltActionThreshold[2].ToString();
                uxClassifyAsBuiltActionThreshold3.Enabled = enabled;

                enabled = recipe.ChannelEnable[3];

                uxChannelSize4.Text = (recipe.ChannelSizes[3] / 1000.0).ToString();
                uxChannelSize4.Enabled = enabled;
                uxChannelEnable4.Checked = enabled;
                uxChannelEnable4.Enabled = true;

                uxAtRestAlertThreshold4.Text = recipe.AtRestAlertThreshold[3].ToString();
                uxAtRestAlertThreshold4.Enabled = enabled;
                uxAtRestActionThreshold4.Text = recipe.AtRestActionThreshold[3].ToString();
                uxAtRestActionThreshold4.Enabled = enabled;
                uxInOperationAlertThreshold4.Text = recipe.InOperationAlertThreshold[3].ToString();
                uxInOperationAlertThreshold4.Enabled = enabled;
                uxInOperationActionThreshold4.Text = recipe.InOperationActionThreshold[3].ToString();
                uxInOperationActionThreshold4.Enabled = enabled;

                uxClassifyAtRestActionThreshold4.Text = recipe.AtRestActionThreshold[3].ToString();
                uxClassifyAtRestActionThreshold4.Enabled = enabled;
                uxClassifyInOperationActionThreshold4.Text = recipe.InOperationActionThreshold[3].ToString();
                uxClassifyInOperationActionThreshold4.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold4.Text = recipe.AsBuiltActionThreshold[3].ToString();
                uxClassifyAsBuiltActionThreshold4.Enabled = enabled;

                enabled = recipe.ChannelEnable[4];

                uxChannelSize5.Text = (recipe.ChannelSizes[4] / 1000.0).ToString();
                uxChannelSize5.Enabled = enabled;
                uxChannelEnable5.Checked = enabled;
                uxChannelEnable5.Enabled = true;

                uxAtRestAlertThreshold5.Text = recipe.AtRestAlertThreshold[4].ToString();
                uxAtRestAlertThreshold5.Enabled = enabled;
                uxAtRestActionThreshold5.Text = recipe.AtRestActionThreshold[4].ToString();
                uxAtRestActionThreshold5.Enabled = enabled;
                uxInOperationAlertThreshold5.Text = recipe.InOperationAlertThreshold[4].ToString();
                uxInOperationAlertThreshold5.Enabled = enabled;
                uxInOperationActionThreshold5.Text = recipe.InOperationActionThreshold[4].ToString();
                uxInOperationActionThreshold5.Enabled = enabled;

                uxClassifyAtRestActionThreshold5.Text = recipe.AtRestActionThreshold[4].ToString();
                uxClassifyAtRestActionThreshold5.Enabled = enabled;
                uxClassifyInOperationActionThreshold5.Text = recipe.InOperationActionThreshold[4].ToString();
                uxClassifyInOperationActionThreshold5.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold5.Text = recipe.AsBuiltActionThreshold[4].ToString();
                uxClassifyAsBuiltActionThreshold5.Enabled = enabled;

                enabled = recipe.ChannelEnable[5];

                uxChannelSize6.Text = (recipe.ChannelSizes[5] / 1000.0).ToString();
                uxChannelSize6.Enabled = enabled;
                uxChannelEnable6.Checked = enabled;
                uxChannelEnable6.Enabled = true;

                uxAtRestAlertThreshold6.Text = recipe.AtRestAlertThreshold[5].ToString();
                uxAtRestAlertThreshold6.Enabled = enabled;
                uxAtRestActionThreshold6.Text = recipe.AtRestActionThreshold[5].ToString();
                uxAtRestActionThreshold6.Enabled = enabled;
                uxInOperationAlertThreshold6.Text = recipe.InOperationAlertThreshold[5].ToString();
                uxInOperationAlertThreshold6.Enabled = enabled;
                uxInOperationActionThreshold6.Text = recipe.InOperationActionThreshold[5].ToString();
                uxInOperationActionThreshold6.Enabled = enabled;

                uxClassifyAtRestActionThreshold6.Text = recipe.AtRestActionThreshold[5].ToString();
                uxClassifyAtRestActionThreshold6.Enabled = enabled;
                uxClassifyInOperationActionThreshold6.Text = recipe.InOperationActionThreshold[5].ToString();
                uxClassifyInOperationActionThreshold6.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold6.Text = recipe.AsBuiltActionThreshold[5].ToString();
                uxClassifyAsBuiltActionThreshold6.Enabled = enabled;
            }

            // This test is independent of the one above, not an else-if. For an eight-channel
            // instrument both blocks run, and channels 7 and 8 read indices 6 and 7 of the recipe
            // arrays.
            if (instrument.NumberOfChannels == 8)
            {
                // Initialize the status of the controls.
                enabled = recipe.ChannelEnable[6];

                uxChannelSize7.Text = (recipe.ChannelSizes[6] / 1000.0).ToString();
                uxChannelSize7.Enabled = enabled;
                uxChannelEnable7.Checked = enabled;
                uxChannelEnable7.Enabled = true;

                uxAtRestAlertThreshold7.Text = recipe.AtRestAlertThreshold[6].ToString();
                uxAtRestAlertThreshold7.Enabled = enabled;
                uxAtRestActionThreshold7.Text = recipe.AtRestActionThreshold[6].ToString();
                uxAtRestActionThreshold7.Enabled = enabled;
                uxInOperationAlertThreshold7.Text = recipe.InOperationAlertThreshold[6].ToString();
                uxInOperationAlertThreshold7.Enabled = enabled;
                uxInOperationActionThreshold7.Text = recipe.InOperationActionThreshold[6].ToString();
                uxInOperationActionThreshold7.Enabled = enabled;

                uxClassifyAtRestActionThreshold7.Text = recipe.AtRestActionThreshold[6].ToString();
                uxClassifyAtRestActionThreshold7.Enabled = enabled;
                uxClassifyInOperationActionThreshold7.Text = recipe.InOperationActionThreshold[6].ToString();
                uxClassifyInOperationActionThreshold7.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold7.Text = recipe.AsBuiltActionThreshold[6].ToString();
                uxClassifyAsBuiltActionThreshold7.Enabled = enabled;

                enabled = recipe.ChannelEnable[7];

                uxChannelSize8.Text = (recipe.ChannelSizes[7] / 1000.0).ToString();
                uxChannelSize8.Enabled = enabled;
                uxChannelEnable8.Checked = enabled;
                uxChannelEnable8.Enabled = true;

                uxAtRestAlertThreshold8.Text = recipe.AtRestAlertThreshold[7].ToString();
                uxAtRestAlertThreshold8.Enabled = enabled;
                uxAtRestActionThreshold8.Text = recipe.AtRestActionThreshold[7].ToString();
                uxAtRestActionThreshold8.Enabled = enabled;
                uxInOperationAlertThreshold8.Text = recipe.InOperationAlertThreshold[7].ToString();
                uxInOperationAlertThreshold8.Enabled = enabled;
                uxInOperationActionThreshold8.Text = recipe.InOperationActionThreshold[7].ToString();
                uxInOperationActionThreshold8.Enabled = enabled;

                uxClassifyAtRestActionThreshold8.Text = recipe.AtRestActionThreshold[7].ToString();
                uxClassifyAtRestActionThreshold8.Enabled = enabled;
                uxClassifyInOperationActionThreshold8.Text = recipe.InOperationActionThreshold[7].ToString();
                uxClassifyInOperationActionThreshold8.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold8.Text = recipe.AsBuiltActionThreshold[7].ToString();
                uxClassifyAsBuiltActionThreshold8.Enabled = enabled;
            }
            else
            {
                // Every instrument that does not have exactly eight channels ends up here,
                // including six-channel ones. Channels 7 and 8 are disabled and their limit boxes
                // are cleared.
                enabled = false;

                // Only the enable checkboxes and the limit boxes are touched for channels 7 and 8.
                // Their size boxes and checked state keep whatever they showed before.
                uxChannelEnable7.Enabled = uxChannelEnable8.Enabled = enabled;

                // Clearing the boxes happens while the handlers are detached, so the empty text is
                // never parsed into the recipe.
                uxAtRestAlertThreshold7.Text = "";
                uxAtRestAlertThreshold7.Enabled = enabled;
                uxAtRestActionThreshold7.Text = "";
                uxAtRestActionThreshold7.Enabled = enabled;
                uxInOperationAlertThreshold7.Text = "";
                uxInOperationAlertThreshold7.Enabled = enabled;
                uxInOperationActionThreshold7.Text = "";
                uxInOperationActionThreshold7.Enabled = enabled;

                uxClassifyAtRestActionThreshold7.Text = "";
                uxClassifyAtRestActionThreshold7.Enabled = enabled;
                uxClassifyInOperationActionThreshold7.Text = "";
                uxClassifyInOperationActionThreshold7.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold7.Text = "";
                uxClassifyAsBuiltActionThreshold7.Enabled = enabled;

                uxAtRestAlertThreshold8.Text = "";
                uxAtRestAlertThreshold8.Enabled = enabled;
                uxAtRestActionThreshold8.Text = "";
                uxAtRestActionThreshold8.Enabled = enabled;
                uxInOperationAlertThreshold8.Text = "";
                uxInOperationAlertThreshold8.Enabled = enabled;
                uxInOperationActionThreshold8.Text = "";
                uxInOperationActionThreshold8.Enabled = enabled;

                uxClassifyAtRestActionThreshold8.Text = "";
                uxClassifyAtRestActionThreshold8.Enabled = enabled;
                uxClassifyInOperationActionThreshold8.Text = "";
                uxClassifyInOperationActionThreshold8.Enabled = enabled;
                uxClassifyAsBuiltActionThreshold8.Text = "";
                uxClassifyAsBuiltActionThreshold8.Enabled = enabled;
            }

            // Restore the event handlers for the channel related controls.
            uxChannelEnable1.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold1.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold1.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold1.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold1.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold1.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold1.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold1.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable2.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold2.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold2.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold2.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold2.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold2.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold2.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold2.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable3.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold3.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold3.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold3.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold3.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold3.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold3.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold3.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable4.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold4.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold4.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold4.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold4.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold4.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold4.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold4.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable5.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold5.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold5.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold5.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold5.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold5.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold5.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold5.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable6.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold6.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold6.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold6.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold6.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold6.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold6.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold6.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable7.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold7.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold7.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold7.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold7.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold7.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold7.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold7.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;

            uxChannelEnable8.CheckedChanged += uxChannelEnable_CheckedChanged;

            uxAtRestAlertThreshold8.TextChanged += uxChannelAtRestAlertThreshold_TextChanged;
            uxAtRestActionThreshold8.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxInOperationAlertThreshold8.TextChanged += uxChannelInOperationAlertThreshold_TextChanged;
            uxInOperationActionThreshold8.TextChanged += uxChannelInOperationActionThreshold_TextChanged;

            uxClassifyAtRestActionThreshold8.TextChanged += uxChannelAtRestActionThreshold_TextChanged;
            uxClassifyInOperationActionThreshold8.TextChanged += uxChannelInOperationActionThreshold_TextChanged;
            uxClassifyAsBuiltActionThreshold8.TextChanged += uxChannelAsBuiltActionThreshold_TextChanged;
        }

        /// <summary>
        /// Sets the modified flag on both the zone and its recipe together, so the two flags never
        /// disagree. It then updates the zone action buttons to match. When no zone is selected it
        /// does nothing, not even the button update.
        /// </summary>
        private void SetModified(bool modified)
        {
            if (selectedZone != null)
            {
                selectedZone.Modified = modified;

                // A zone without a recipe still gets its own flag set.
                if (selectedZone.Recipe != null)
                    selectedZone.Recipe.Modified = modified;

                // The first two actions are available only when the zone is unmodified, and the
                // third only when it is modified. For example, SetModified(true) gives (false,
                // false, true).
                EnableZoneActions(!modified, !modified, modified);
            }
        }

        /// <summary>
        /// A click runs the same path as a value change. This way a click alone also stores the
        /// current value and marks the zone modified.
        /// </summary>
        private void uxCycles_Click(object sender, EventArgs e)
        {
            uxCycles_ValueChanged(sender, e);
        }

        private void uxCycles_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while the page is being loaded are ignored, so showing a zone does not
            // mark it as modified.
            if (initializing)
                return;

            if (selectedZone == null)
                return;

            // The value is cast to uint and stored directly, with no rounding check. Recipe must
            // not be null here, because only selectedZone is checked.
            selectedZone.Recipe.Cycles = (uint)uxCycles.Value;
            SetModified(true);
        }
    }
}
