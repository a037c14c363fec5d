using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    public partial class ZoneConfigurationPage : UserControl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void uxTiming_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.NumericUpDown tb = sender as System.Windows.Forms.NumericUpDown;
            if (tb != null)
            {
                // Key-up forwards typed edits to the matching ValueChanged handler, so the recipe
                // follows what the user types in each time group.
                if (tb == uxStartDelayHours || tb == uxStartDelayMinutes || tb == uxStartDelaySeconds)
                {
                    uxStartDelay_ValueChanged(sender, e);
                }
                else if (tb == uxAsBuiltSampleTimeHours || tb == uxAsBuiltSampleTimeMinutes || tb == uxAsBuiltSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxAtRestSampleTimeHours || tb == uxAtRestSampleTimeMinutes || tb == uxAtRestSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxInOperationSampleTimeHours || tb == uxInOperationSampleTimeMinutes || tb == uxInOperationSampleTimeSeconds)
                {
                    uxSampleTime_ValueChanged(sender, e);
                }
                else if (tb == uxHoldTimeHours || tb == uxHoldTimeMinutes || tb == uxHoldTimeSeconds)
                {
                    uxHoldTime_ValueChanged(sender, e);
                }
            }
        }

        private void uxStartDelay_ValueChanged(object sender, System.EventArgs e)
        {
            // Every handler returns early while the page is being filled or no zone is selected.
            // This stops the values loaded into the controls from being written back and marking
            // the page modified.
            if (initializing) return;
            if (selectedZone == null) return;

            TimeSpan startDelay = new TimeSpan(System.Convert.ToInt32(uxStartDelayHours.Value),
                                               System.Convert.ToInt32(uxStartDelayMinutes.Value),
                                               System.Convert.ToInt32(uxStartDelaySeconds.Value));
            selectedZone.Recipe.DelayTime = startDelay;
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void uxSampleTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            decimal vol = 0;
            // The sender decides which of the three sample times is rebuilt. Only that time's
            // volume box and recipe field change. IsVolumeValid relies on this when it passes a
            // Hours spinner as the sender.
            if (sender == uxAsBuiltSampleTimeHours || sender == uxAsBuiltSampleTimeMinutes || sender == uxAsBuiltSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxAsBuiltSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxAsBuiltSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxAsBuiltSampleTimeSeconds.Value));
                // Volume is flow rate times minutes. For example, 28.3 L/min for 1:00 gives
                // 28.3000 L, which is 1.0000 ft3 using the 28.3 L per ft3 factor below, or 0.0283
                // m3. If none of the three unit buttons is checked, the text is left unchanged.
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxAsBuiltVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxAsBuiltVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxAsBuiltVolume.Text = (vol * 0.001m).ToString("F4");
                selectedZone.Recipe.SampleTime = sampleTime;
            }
            else if (sender == uxAtRestSampleTimeHours || sender == uxAtRestSampleTimeMinutes || sender == uxAtRestSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxAtRestSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxAtRestSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxAtRestSampleTimeSeconds.Value));
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxAtRestVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxAtRestVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxAtRestVolume.Text = (vol * 0.001m).ToString("F4");
                selectedZone.Recipe.AtRestSampleTime = sampleTime;
            }
            else if (sender == uxInOperationSampleTimeHours || sender == uxInOperationSampleTimeMinutes || sender == uxInOperationSampleTimeSeconds)
            {
                TimeSpan sampleTime = new TimeSpan(System.Convert.ToInt32(uxInOperationSampleTimeHours.Value),
                                                            System.Convert.ToInt32(uxInOperationSampleTimeMinutes.Value),
                                                            System.Convert.ToInt32(uxInOperationSampleTimeSeconds.Value));
                vol = instrument.FlowRateLitresPerMinute * (decimal)(sampleTime.TotalMinutes);
                if (uxLiters.Checked)
                    uxInOperationVolume.Text = vol.ToString("F4");
                else if (uxFt3.Checked)
                    uxInOperationVolume.Text = (vol * (1m / 28.3m)).ToString("F4");
                else if (uxM3.Checked)
                    uxInOperationVolume.Text = (vol * 0.001m).ToString("F4");
                selectedZone.Recipe.InOperationSampleTime = sampleTime;
            }
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void uxHoldTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            TimeSpan holdTime = new TimeSpan(System.Convert.ToInt32(uxHoldTimeHours.Value),
                                             System.Convert.ToInt32(uxHoldTimeMinutes.Value),
                                             System.Convert.ToInt32(uxHoldTimeSeconds.Value));
            selectedZone.Recipe.HoldTime = holdTime;
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void uxChannelAtRestAlertThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            // An empty box is ignored, so clearing a field keeps the previous threshold until a
            // new number is typed.
            if (string.IsNullOrEmpty(txt.Text)) return;
            // The Tag of each threshold box holds its channel index as text. It must parse as an
            // int, and it indexes the matching recipe threshold array.
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            // Text that is not a valid uint, such as a value larger than uint.MaxValue, leaves the
            // stored threshold unchanged. The page is still marked modified.
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AtRestAlertThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelAtRestActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AtRestActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelInOperationAlertThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.InOperationAlertThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelInOperationActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.InOperationActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelAsBuiltActionThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            if (string.IsNullOrEmpty(txt.Text)) return;
            int i = int.Parse(txt.Tag.ToString());
            uint newVal = 0;
            if (uint.TryParse(txt.Text, out newVal))
            {
                selectedZone.Recipe.AsBuiltActionThreshold[i] = newVal;
            }
            SetModified(true);
        }

        private void uxChannelThreshold_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and control keys, such as backspace, are let through. Pasted text can
            // still bypass this filter, which is why TextChanged parses with TryParse.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void uxChannelEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            System.Windows.Forms.CheckBox cb = sender as System.Windows.Forms.CheckBox;
            bool timedMode = true;
            JsonRecipe recipe = selectedZone.Recipe;
            int i = int.Parse(cb.Tag.ToString());
            recipe.ChannelEnable[i] = cb.Checked;
            // Make sure not all of the channels are disabled
            if (!recipe.ChannelEnable.Any(b => b == true))
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.T_At_least_one_channel_must_be_enabled,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                cb.Checked = true;
                recipe.ChannelEnable[i] = true;
                return;
            }
            if (!cb.Checked && !timedMode)
            {
                // A disabled channel also disables all of the alarms.
                for (int b = 0; b < recipe.AlarmEnable.Length; b++)
                {
                    recipe.AlarmEnable[b] = false;
                }
            }
            // After a channel change, the largest particle size, the recipe, its controls and the
            // minimum sample time are recomputed in this order. Each step reads the channel flags
            // set above.
            UpdateLargestParticleSize();
            ConfigureRecipe(true);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            SetModified(true);
        }

        private void SetDifferentialControlMode(bool summingModeChanged)
        {
            if (selectedZone == null) return;
        }

        private void uxVolume_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char decimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            // The decimal separator is taken from the current culture so that decimal.TryParse in
            // the volume handlers accepts it. A second separator is refused when the box already
            // holds one.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalSeperator)
            {
                e.Handled = true;
            }
            if (e.KeyChar == decimalSeperator && ((System.Windows.Forms.TextBox)sender).Text.IndexOf(decimalSeperator) > -1)
            {
                e.Handled = true;
            }
        }

        private void uxUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            // A Maintenance zone always stores per cubic metre whatever the list shows. Other
            // zones map the list index directly onto CountUnits, so the list order must match the
            // enum.
            if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.Maintenance)
            {
                selectedZone.Recipe.ParticleCountUnits = TELDEVIA.CC.Core.Interfaces.CountUnits.PerCubicMeter;
            }
            else
            {
                selectedZone.Recipe.ParticleCountUnits = (TELDEVIA.CC.Core.Interfaces.CountUnits)uxUnits.SelectedIndex;
            }
            SetModified(true);
        }

        private void uxFt3_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            // Changing the unit only updates the stored display unit and refreshes the volume
            // control. The sample times stay unchanged.
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            UpdateVolumeControl();
        }

        private void uxM3_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;
            UpdateVolumeControl();
        }

        private void uxLiters_Click(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;
            selectedZone.Recipe.VolumeDisplayUnit = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            UpdateVolumeControl();
        }

        private bool IsVolumeValid()
        {
            decimal newVol;
            bool valid = true;
            TELDEVIA.CC.Core.Interfaces.VolumeType vType;
            if (uxLiters.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            else if (uxFt3.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            else
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;

            // The three volumes are checked in order, and checking stops at the first one that
            // fails to parse or gives a time outside 1..MaxRunTime. Only that field is reset and
            // focused, and a single warning is shown.
            if (decimal.TryParse(uxAsBuiltVolume.Text, out newVol))
            {
                // The volume is converted back to seconds at the instrument flow rate in the
                // currently selected unit. Zero or negative seconds are rejected, as are values
                // above the cap.
                int newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                {
                    // Calling the handler with the Hours spinner as sender rewrites the volume box
                    // from the stored sample time. Focus is then moved to the field the user must
                    // correct.
                    uxSampleTime_ValueChanged(uxAsBuiltSampleTimeHours, null);
                    uxAsBuiltVolume.Focus();
                    valid = false;
                }
                else if (decimal.TryParse(uxAtRestVolume.Text, out newVol))
                {
                    newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                    {
                        uxSampleTime_ValueChanged(uxAtRestSampleTimeHours, null);
                        uxAtRestVolume.Focus();
                        valid = false;
                    }
                    else if (decimal.TryParse(uxInOperationVolume.Text, out newVol))
                    {
                        newTime = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                        if (newTime <= 0 || newTime > MaxRunTime)  // Max of 359999 seconds is 99:59:59.  In days it is 4.16666...
                        {
                            uxSampleTime_ValueChanged(uxInOperationSampleTimeHours, null);
                            uxInOperationVolume.Focus();
                            valid = false;
                        }
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }

            if (!valid)
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.volumeOutOfRange,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return valid;
        }

       private bool IsLimitsValid()
        {
            bool valid = true;
            ushort[] particleSizeChannels = selectedZone.Recipe.ChannelSizes;
            // Only enabled channels must have nonzero limits. Which limits are required depends on
            // the zone: all four for a Cleanroom zone, the action limits including As Built for
            // standard 1, and otherwise the At Rest and In Operation action limits. The first zero
            // ends the check.
            for (int i = 0; i < particleSizeChannels.Length; i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.Cleanroom)
                    {
                        if (selectedZone.Recipe.AtRestAlertThreshold[i] == 0 || selectedZone.Recipe.AtRestActionThreshold[i] == 0 ||
                            selectedZone.Recipe.InOperationAlertThreshold[i] == 0 || selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                    else if(selectedZone.Standard == 1)
                    {
                        if (selectedZone.Recipe.AsBuiltActionThreshold[i] == 0 || selectedZone.Recipe.AtRestActionThreshold[i] == 0 ||
                            selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                    else
                    {
                        if (selectedZone.Recipe.AtRestActionThreshold[i] == 0 || selectedZone.Recipe.InOperationActionThreshold[i] == 0)
                        {
                            valid = false;
                            break;
                        }
                    }
                }
            }
            if (!valid)
            {
                System.Windows.Forms.MessageBox.Show(
                    Properties.Resources.limitsOutOfRange,
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return valid;
        }

        private void uxVolume_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing) return;
            if (selectedZone == null) return;

            decimal newVol;
            TELDEVIA.CC.Core.Interfaces.VolumeType vType;
            if (uxLiters.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
            else if (uxFt3.Checked)
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet;
            else
                vType = TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters;
            if (sender == uxAsBuiltVolume)
            {
                if (decimal.TryParse(uxAsBuiltVolume.Text, out newVol))
                {
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    // The time is capped to MaxRunTime here so the spinners and the recipe never
                    // get a longer time. IsVolumeValid rejects such a volume only at save time.
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxAsBuiltSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    // The seconds are split into the three spinners. For example, 3725 seconds
                    // gives 1 hour, (3725 - 3600) / 60 = 2 minutes and 3725 % 60 = 5 seconds. The
                    // cap to MaxRunTime above keeps the hours within the range the existing
                    // comments give (99:59:59).
                    uxAsBuiltSampleTimeHours.Value = sec / 3600;
                    uxAsBuiltSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxAsBuiltSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxAsBuiltSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAsBuiltSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    selectedZone.Recipe.SampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
            else if (sender == uxAtRestVolume)
            {
                if (decimal.TryParse(uxAtRestVolume.Text, out newVol))
                {
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxAtRestSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    uxAtRestSampleTimeHours.Value = sec / 3600;
                    uxAtRestSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxAtRestSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxAtRestSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxAtRestSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    selectedZone.Recipe.AtRestSampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
            else if (sender == uxInOperationVolume)
            {
                if (decimal.TryParse(uxInOperationVolume.Text, out newVol))
                {
                    int sec = VolumeToSeconds(vType, instrument.FlowRateLitresPerMinute, newVol);
                    sec = Math.Min(sec, MaxRunTime);
                    TimeSpan newTime = TimeSpan.FromSeconds(sec);

                    // remove the event handlers so that the changes below don't trigger them
                    uxInOperationSampleTimeHours.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeMinutes.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeSeconds.ValueChanged -= new System.EventHandler(uxSampleTime_ValueChanged);

                    uxInOperationSampleTimeHours.Value = sec / 3600;
                    uxInOperationSampleTimeMinutes.Value = (sec - (sec / 3600 * 3600)) / 60;
                    uxInOperationSampleTimeSeconds.Value = (sec % 60);

                    // reattach the event handlers
                    uxInOperationSampleTimeHours.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeMinutes.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);
                    uxInOperationSampleTimeSeconds.ValueChanged += new System.EventHandler(uxSampleTime_ValueChanged);

                    selectedZone.Recipe.InOperationSampleTime = newTime;
                    UpdateMinSampleTime();
                    SetModified(true);
                }
            }
        }

        private void uxVolume_Leave(object sender, System.EventArgs e)
        {
            if (sender == uxAsBuiltVolume)
            {
                // TextChanged is detached while the box is rewritten. Otherwise the normalised
                // text would be converted back to seconds, and rounding could shift the stored
                // sample time.
                uxAsBuiltVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                // When focus leaves, the box shows the volume recomputed from the stored sample
                // time in whole seconds. A typed volume therefore snaps to what the time can
                // represent, and text that failed to parse is replaced.
                uxAsBuiltVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.SampleTime.TotalSeconds), cv).ToString("F4");
                uxAsBuiltVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
            else if (sender == uxAtRestVolume)
            {
                uxAtRestVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                uxAtRestVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.AtRestSampleTime.TotalSeconds), cv).ToString("F4");
                uxAtRestVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
            else if (sender == uxInOperationVolume)
            {
                uxInOperationVolume.TextChanged -= new System.EventHandler(uxVolume_TextChanged);
                TELDEVIA.CC.Core.Interfaces.VolumeType cv = uxFt3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicFeet : uxM3.Checked ? TELDEVIA.CC.Core.Interfaces.VolumeType.CubicMeters : TELDEVIA.CC.Core.Interfaces.VolumeType.Liters;
                uxInOperationVolume.Text = SecondsToVolume(System.Convert.ToInt32(selectedZone.Recipe.InOperationSampleTime.TotalSeconds), cv).ToString("F4");
                uxInOperationVolume.TextChanged += new System.EventHandler(uxVolume_TextChanged);
            }
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            if (selectedZone == null) return;
            // The recipe is checked first, so the validators never see a null recipe. The limits
            // are validated only when Standard is 3.
            if (selectedZone.Recipe == null || !IsVolumeValid() || (selectedZone.Standard == 3 && !IsLimitsValid()))
            {
                System.Windows.Forms.MessageBox.Show(
                    "Invalid entries, cannot save.",
                    Properties.Resources.devWarning,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Check the zone name
            if (uxZone.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("The zone name is invalid.  Please select a different name.");
                uxZone.Focus();
                return;
            }

            // make sure the new name is unique
            string newZoneName = uxZone.Text.Trim();
            // Names need to be unique only among zones of the same type. The zone being edited is
            // excluded by its id, so saving it without renaming it passes.
            TrakProLiteClassLibrary.IZone existingZone = instrument.Zones.Find(z => z.Name == newZoneName && z.Type == selectedZone.Type && z.ZoneId != selectedZone.ZoneId);
            if (existingZone != null)
            {
                System.Windows.Forms.MessageBox.Show("The name selected is already defined on the instrument.  Please select a different name.");
                uxZone.Focus();
                return;
            }

            int minNumberOfLocations = 0;
            if (selectedStandard != null)
            {
                minNumberOfLocations = selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                if (uxLocations.Items.Count < minNumberOfLocations)
                {
                    System.Windows.Forms.MessageBox.Show(
                        string.Format("Current number of locations is {0}.", Properties.Resources.T_insufficient),
                        Properties.Resources.save);
                    uxLocations.Focus();
                    return;
                }
            }

            // The modified flag is cleared before the data is written. Every check that can abort
            // the save has already passed at this point.
            SetModified(false);

            bool typeChanged = false;
            TrakProLiteClassLibrary.IZone zone = instrument.Zones.Find(z => z.ZoneId == selectedZone.ZoneId);
            // The type change is detected by comparing with the copy still stored on the
            // instrument. This must happen before that copy is replaced below.
            if (zone != null && selectedZone.Type != zone.Type) typeChanged = true;

            string detailString = string.Format(
                "Zone Modify: Zone {0} modified."
                , uxZone.Text);

            AuditLogManager.Instance.LogAction(this.loginManager.CurrentUser, detailString);

            // A new JsonZone is built from the edited zone rather than storing the edited object
            // itself.
            instrument.Zones[selectedZone.ZoneId] = new TrakProLiteClassLibrary.JsonZone((TrakProLiteClassLibrary.JsonZone)selectedZone);

            if (locationsCopy != null)
            {
                foreach (TrakProLiteClassLibrary.ILocation lt in locationsCopy.GetValid())
                {
                    // A location with ZoneId -1 has its name cleared before it is stored.
                    if (lt.ZoneId == -1) lt.Name = string.Empty;
                    instrument.Locations[lt.LocationId] = lt;
                }
            }

            selectedZoneNode.Text = selectedZone.Name;
            selectedZoneNode.Name = selectedZone.Name;

            if (typeChanged)
            {
                // Remove this node from the parent node and add it to the new parent node
                TreeNode tn = selectedZoneNode;
                TreeNode parentNode = uiManager.GetConfigZoneParentNode(treeView, deviceNode, false);
                TreeNode newParentNode = null;
                if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.Cleanroom)
                {
                    newParentNode = uiManager.GetConfigMonitorNode(treeView, parentNode, true);
                }
                else
                {
                    newParentNode = uiManager.GetConfigClassifyNode(treeView, parentNode, true);
                }
                // The node is removed and then re-added under the Monitor node for a Cleanroom
                // zone, or the Classify node otherwise. It is reselected so the tree keeps
                // pointing at the saved zone.
                treeView.Nodes.Remove(selectedZoneNode);
                newParentNode.Nodes.Add(tn);
                treeView.SelectedNode = tn;
                selectedZoneNode = tn;

                //if modifying a cleanroom zone to a maintenance zone then remove the locations from the workflow step if there is one
                if (selectedZone.Type == TELDEVIA.CC.Core.Interfaces.ZoneType.Maintenance)
                {
                    // Locations are taken from locationsCopy by zone id. This assumes
                    // locationsCopy is set whenever the type changes to Maintenance.
                    List<TrakProLiteClassLibrary.ILocation> zoneLocations = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);
                    instrument.Workflows.RemoveLocations(zoneLocations);
                }
            }
            // The configuration file is written last, after the zone, the locations and the
            // workflow have all been updated.
            mainPage.SaveCurrentConfigFile((TELDEVIA.JsonDevice)instrument);
        }

        private void comboBoxGas_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initializing || this.Closing) return;
            if (selectedZone == null) return;
            // The combo index is cast straight to GasTypeEnum, so the item order must match the
            // enum. Changes are ignored while initialising or closing.
            selectedZone.Recipe.GasType = (TELDEVIA.CC.Core.DataModels.Recipe.GasTypeEnum)comboBoxGas.SelectedIndex;
            SetModified(true);
        }
    }
}
