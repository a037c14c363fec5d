using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TELDEVIA.CC.Core;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;
using TELDEVIA.Fusion.ScientificNumbers;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    /// <summary>
    /// Zone recipe settings user control for General settings and General settings Unit amount column.
    /// </summary>
    public partial class ZoneConfigurationPage : UserControl
    {
        #region Fields

        /// <summary>
        /// Used as seconds per minute when converting volume and flow to a sample time.
        /// </summary>
        private const int DEFAULT_VELOCITY = 60;

        /// <summary>
        /// Order must match CountUnits values, because UpdateRecipeControls selects an item by
        /// casting the enum to an int.
        /// </summary>
        private static string[] unitsAll = { "#/m³", "#/ft³", "#/L", "#/m³ (LIMA)" };

        #endregion Fields
        private void ConfigureRecipe(bool largestParticleSizeChanged = false)
        {
            var recipe = selectedZone.Recipe; // shorthand

            // reset the channel list
            if (!largestParticleSizeChanged)
            {
                recipe.SetDefaults(instrument.ChannelSizes,
                    (int)instrument.NumberOfChannels);
                recipe.Modified = true;
            }

            // clear the alert and alarm settings
            var recipeChannels = recipe.CutPointsSizesMicrometersSpecified;

            // With no standard selected, the recipe keeps its channel defaults and no thresholds
            // or sample times are derived.
            if (selectedStandard != null && selectedZone.Standard != (int)StandardType.No_Standard)
            {
                for (var ch = 0; ch < recipeChannels.Length; ch++)
                {
                    if (!largestParticleSizeChanged)
                    {
                        recipe.ChannelEnable[ch] = false;
                        recipe.AlarmEnable[ch] = false;
                    }
                    recipe.AtRestAlertThreshold[ch] = 0; // not used
                    recipe.AtRestActionThreshold[ch] = 0;
                    recipe.InOperationAlertThreshold[ch] = 0; // not used
                    recipe.InOperationActionThreshold[ch] = 0;
                    recipe.AsBuiltActionThreshold[ch] = 0;
                }

                // Update the data limit display switches
                recipe.UnitType = selectedZone.Recipe.UnitType;
                recipe.ParticleCountUnits = selectedZone.Recipe.ParticleCountUnits;
                recipe.VolumeDisplayUnit = selectedZone.Recipe.VolumeDisplayUnit;

                // Obtain classification limits
                var SavedClassLevelIndex = selectedStandard.ClassLevelIndex;
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneAtRestClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                // The standard object is stateful: ClassLevelIndex and RoomStatusIndex select
                // which limits the property returns, so each state's limits are cloned right after
                // its indexes are set. A clone keeps sar unchanged when the indexes move on for
                // in-operation and as-built.
                var sar = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneInOperationClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                var sio = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneClass;
                selectedStandard.RoomStatusIndex = RecipeStatus.BuiltCondition;
                var sab = (decimal[])selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.Clone();
                // Only the class level is restored. RoomStatusIndex stays at BuiltCondition, and
                // computeLargestParticleAndMinSampleTime relies on that when it reads the as-built
                // volume for ISO 14644 and PAS 210 before setting any status.
                selectedStandard.ClassLevelIndex = SavedClassLevelIndex;

                // Fill in the alert and alarm setting
                var channelCount = instrument.NumberOfChannels;
                for (var ch = 0; ch < recipeChannels.Length; ch++)
                {
                    // Maps a recipe channel to the matching position in the standard's size list.
                    // Sizes must match exactly, so a recipe size the standard does not list gets
                    // -1 and its thresholds stay 0.
                    var channelSizeIndex = Array.FindIndex(selectedStandard.CurrentChannelSizes, sz => sz == recipeChannels[ch]);
                    // Channels past the instrument's channel count are never enabled, even when
                    // the standard lists their size.
                    if (channelSizeIndex >= 0 && ch < channelCount) // enable the channel
                    {
                        try
                        {
                            // An explicit decimal-to-uint conversion drops any fraction and throws
                            // OverflowException for negative values or values above uint.MaxValue.
                            // A negative limit therefore becomes a threshold of 0, meaning no
                            // limit for that size. For example, -1 gives 0 and 3520.7 gives 3520.
                            recipe.AtRestActionThreshold[ch] = (uint)sar[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.AtRestActionThreshold[ch] = 0;
                        }
                        try
                        {
                            recipe.InOperationActionThreshold[ch] = (uint)sio[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.InOperationActionThreshold[ch] = 0;
                        }
                        try
                        {
                            recipe.AsBuiltActionThreshold[ch] = (uint)sab[channelSizeIndex];
                        }
                        catch (OverflowException)
                        {
                            recipe.AsBuiltActionThreshold[ch] = 0;
                        }
                        if (!largestParticleSizeChanged)
                        {
                            // A channel is enabled only when it is no larger than the zone's
                            // largest particle and is at or past the first size the class
                            // requires.
                            recipe.ChannelEnable[ch] = recipeChannels[ch] <= selectedZone.LargestParticle &&
                                                       channelSizeIndex >= selectedStandard.MinimumRequiredParticleSizeIndexesForClass;
                            // An alarm is armed only on an enabled channel that has at least one
                            // nonzero limit, so sizes with no limit in every state never alarm.
                            recipe.AlarmEnable[ch] = recipe.ChannelEnable[ch] &&
                                                     (recipe.AtRestActionThreshold[ch] > 0 || recipe.InOperationActionThreshold[ch] > 0 || recipe.AsBuiltActionThreshold[ch] != 0);
                        }
                    }
                }

                if (selectedStandard.standardType == StandardType.UserDefined)
                {
                    // Leaves the user-defined standard holding the at-rest class limits, which the
                    // sample time computation below reads first.
                    selectedStandard.UserConcentrationLimits = UserDefinedLimits[(int)selectedZone.ZoneAtRestClass];
                }

                // Must run after the enable flags above are set, because the cut points that drive
                // the minimum volume are built from ChannelEnable.
                computeLargestParticleAndMinSampleTime();

                selectedZone.Recipe.SampleTime = asBuiltSampleTime;
                selectedZone.Recipe.AtRestSampleTime = atRestSampleTime;
                selectedZone.Recipe.InOperationSampleTime = inOperationSampleTime;
            }
        }

        /// <summary>
        /// Computes the required sample time given the largest channel enabled.
        /// It modifies asBuiltSampleTime, atRestSampleTime and inOperationSampleTime.
        /// </summary>
        private void computeLargestParticleAndMinSampleTime()
        {
            decimal asBuiltMinVolume;
            decimal atRestMinVolume;
            decimal inOperationMinVolume;

            // For these standards, the as-built volume is read under whatever RoomStatusIndex was
            // already set. It is not set here.
            if (selectedStandard.standardType == StandardType.BSI_PAS_210_CONTAMCLASS||
                selectedStandard.standardType == StandardType.ISO_14644_2023)
            {
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneAtRestClass;
                calculateChannelCutPoints();
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                atRestMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                inOperationMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }
            else if (selectedStandard.standardType == StandardType.UserDefined)
            {
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[(int)selectedZone.ZoneAtRestClass];
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneAtRestClass;
                var recipeChannels = calculateChannelCutPoints().ToList();

                int ch1 = 1;
                int ch2 = 0;

                // ch1 and ch2 bound the limit indexes checked, with ch2 excluded. With 0.5 µm
                // alone, index 0 is checked. With 5 µm alone, index 1 is checked. With both,
                // indexes 0 and 1 are checked. With neither, ch1 is 1 and ch2 is 0, so nothing is
                // checked.
                if (recipeChannels.Contains((decimal).5) && !recipeChannels.Contains((decimal)5))
                {
                    ch1 = 0;//ch1 is the index of the smallest channel
                    ch2 = 1;//ch2 is the index of the largest channel
                }
                else if (!recipeChannels.Contains((decimal).5) && recipeChannels.Contains((decimal)5))
                {
                    ch1 = 1;
                    ch2 = 2;
                }
                else if (recipeChannels.Contains((decimal).5) && recipeChannels.Contains((decimal)5))
                {
                    ch1 = 0;
                    ch2 = 2;
                }
                bool hasAtRestError = false;
                bool hasInOperationError = false;

                List<decimal> limit = this.selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.ToList();
                for (var ch = ch1; ch < ch2; ch++)
                {
                    // A negative limit marks a size the class does not define. The volume is then
                    // forced to 0, which gives a sample time of 0.
                    if (limit[ch] < 0)
                    {
                        hasAtRestError = true;
                    }
                }
                atRestMinVolume = hasAtRestError ? 0 : selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneInOperationClass;
                recipeChannels = calculateChannelCutPoints().ToList();
                var limit2 = this.selectedStandard.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel.ToList();
                for (var ch = ch1; ch < ch2; ch++)
                {
                    if (limit2[ch] < 0)
                    {
                        hasInOperationError = true;
                    }
                }
                inOperationMinVolume = hasInOperationError ? 0 : selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                // As-built takes the volume computed with the in-operation class and status, which
                // are the last ones set above.
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }
            else
            {
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneClass;
                // Each calculateChannelCutPoints call pushes the enabled sizes into the standard
                // before the volume is read, so a state's volume depends on the channel flags at
                // that moment.
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.BuiltCondition;
                asBuiltMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneAtRestClass;
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.AtRest;
                atRestMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
                selectedStandard.ClassLevelIndex = (int)selectedZone.ZoneInOperationClass;
                calculateChannelCutPoints();
                selectedStandard.RoomStatusIndex = RecipeStatus.InOperation;
                inOperationMinVolume = selectedStandard.MinimumVolumeForClassAndSpecifiedSizes;
            }

            var flowRate = new UDouble();
            flowRate.Value = (double)this.instrument.FlowRateLitresPerMinute;

            asBuiltSampleTime = VolumeCalculator.GetSampleTime((double)asBuiltMinVolume,
                flowRate);
            atRestSampleTime = VolumeCalculator.GetSampleTime((double)atRestMinVolume,
                flowRate);
            inOperationSampleTime = VolumeCalculator.GetSampleTime((double)inOperationMinVolume,
                flowRate);

            var minSampleTimeForStandard = selectedStandard.MinimumRequiredSampleTimeForStandard;
            // A zero sample time, which comes from a zero volume, is kept at zero rather than
            // raised to the standard's minimum.
            if (asBuiltSampleTime < minSampleTimeForStandard && asBuiltSampleTime.TotalSeconds != 0)
                asBuiltSampleTime = minSampleTimeForStandard;
            if (atRestSampleTime < minSampleTimeForStandard && atRestSampleTime.TotalSeconds != 0)
                atRestSampleTime = minSampleTimeForStandard;
            if (inOperationSampleTime < minSampleTimeForStandard && inOperationSampleTime.TotalSeconds != 0)
                inOperationSampleTime = minSampleTimeForStandard;
        }

        /// <summary>
        /// Find the enabled/disabled channels and save it in the Standards Report Configuration Object.
        /// </summary>
        private decimal[] calculateChannelCutPoints()
        {
            List<decimal> tempArray = new List<decimal>();
            tempArray.Clear();

            var recipeChannels = selectedZone.Recipe.CutPointsSizesMicrometersSpecified;


            // Indexes ChannelEnable in step with the cut points, so both arrays must be at least
            // as long as the list of sizes.
            for (var i = 0; i < recipeChannels.Count(); i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    tempArray.Add(selectedZone.Recipe.CutPointsSizesMicrometersSpecified[i]);
                }
            }

            int tempListSize = tempArray.Count;
            var tempdouble = new decimal[tempListSize];

            for (var i = 0; i < tempListSize; i++)
            {
                tempdouble[i] = tempArray[i];
            }

            // Side effect: the standard's specified sizes change here, and
            // MinimumVolumeForClassAndSpecifiedSizes reads them.
            selectedStandard.CutPointsSizesMicrometersSpecified = tempdouble;
            return tempdouble;
        }

        private void uxArea_TextChanged(object sender, EventArgs e)
        {
            // Ignores text set while the page is loading or closing.
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            var area = default(decimal);
            // An unparsable entry leaves area at 0, which is then raised to the minimum of 1.
            decimal.TryParse(uxArea.Text, out area);

            if (area < 1)
            {
                // minimum area is 1
                area = 1;
                // The handler is detached while the text is rewritten, so the clamped value does
                // not re-enter this method.
                uxArea.TextChanged -= uxArea_TextChanged;
                uxArea.Text = area.ToString();
                uxArea.TextChanged += uxArea_TextChanged;
                uxArea.Refresh();
            }

            // The upper clamp and the target property depend on the selected area unit. Square
            // feet and square metres are stored separately.
            if (uxSqFt.Checked)
            {
                if (area > feet_sq_limit)
                {
                    area = feet_sq_limit;
                    uxArea.TextChanged -= uxArea_TextChanged;
                    uxArea.Text = area.ToString();
                    uxArea.TextChanged += uxArea_TextChanged;
                    uxArea.Refresh();
                }
                selectedStandard.RoomAreaSquareFeet = area;
            }
            else
            {
                if (area > meters_sq_limit)
                {
                    area = meters_sq_limit;
                    uxArea.TextChanged -= uxArea_TextChanged;
                    uxArea.Text = area.ToString();
                    uxArea.TextChanged += uxArea_TextChanged;
                    uxArea.Refresh();
                }
                selectedStandard.RoomAreaSquareMetres = area;
            }

            UpdateLocationsRequired();
            SetModified(true);

        }


        private void uxZone_TextChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            SetModified(true);
            selectedZone.Name = uxZone.Text;
        }

        private void uxLocationEdit_TextChanged(object sender, EventArgs e)
        {
            if (selectedZone == null)
                return;

            SetModified(true);
        }


        private void radioButtonClassification_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing)
                return;

            if (selectedZone == null)
                return;

            selectedZone.Type =
                radioButtonClassificationType.Checked ? ZoneType.Cleanroom_Classification : ZoneType.Particle_Monitoring;

            // Switching the zone type resets all three class selections to the first class.
            selectedZone.ZoneClass = 0;
            selectedZone.ZoneAtRestClass = 0;
            selectedZone.ZoneInOperationClass = 0;

            if (selectedZone.Type == ZoneType.Cleanroom_Classification)
            {
                // Classification starts on the first standard in the list, with counts per cubic
                // metre.
                uxStandard.SelectedItem = standardsReports[0];
                selectedZone.Recipe.ParticleCountUnits = CountUnits.PerCubicMeter;
                selectedZone.Recipe.LimitsCountUnits = CountUnits.PerCubicMeter;
            }
            else
            {
                uxStandard.SelectedIndex = -1; // none
            }

            SetModified(true);
        }

        private void UpdateZoneType()
        {
            var isClassifying = radioButtonClassificationType.Checked;
            // Despite its name, this flag also covers PAS 210 and user-defined standards. All
            // three hide the as-built class, sample time and volume.
            var isIso14644 = selectedZone.Standard == (int)StandardType.BSI_PAS_210_CONTAMCLASS || selectedZone.Standard == (int)StandardType.UserDefined || selectedZone.Standard == (int)StandardType.ISO_14644_2023;

            label40.Visible = isClassifying && !isIso14644;
            uxAsBuiltClass.Visible = isClassifying && !isIso14644;
            label6.Visible = true;
            uxAtRestClass.Visible = true;
            label7.Visible = isClassifying;
            uxInOperationClass.Visible = isClassifying;

            labelAsBuiltSampleTime.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeHours.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeMinutes.Visible = isClassifying && !isIso14644;
            uxAsBuiltSampleTimeSeconds.Visible = isClassifying && !isIso14644;

            labelAtRestSampleTime.Visible = true;
            uxAtRestSampleTimeHours.Visible = true;
            uxAtRestSampleTimeMinutes.Visible = true;
            uxAtRestSampleTimeSeconds.Visible = true;

            labelInOperationSampleTime.Visible = isClassifying;
            uxInOperationSampleTimeHours.Visible = isClassifying;
            uxInOperationSampleTimeMinutes.Visible = isClassifying;
            uxInOperationSampleTimeSeconds.Visible = isClassifying;

            labelAsBuiltVolume.Visible = isClassifying && !isIso14644;
            uxAsBuiltVolume.Visible = isClassifying && !isIso14644;
            labelAtRestVolume.Visible = true;
            uxAtRestVolume.Visible = true;
            labelInOperationVolume.Visible = isClassifying;
            uxInOperationVolume.Visible = isClassifying;

            labelGas.Visible = !isClassifying;
            comboBoxGas.Visible = !isClassifying;

            labelClassifyAsBuilt.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold1.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold2.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold3.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold4.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold5.Visible = !isClassifying || (isClassifying && !isIso14644);
            uxClassifyAsBuiltActionThreshold6.Visible = !isClassifying || (isClassifying && !isIso14644);

            labelThresholdUnitCountsPerM3.Visible = isClassifying;
            // The units combo is shown only when the fixed per-m³ label is hidden, that is, in
            // monitoring mode.
            uxUnits.Visible = !labelThresholdUnitCountsPerM3.Visible;

            uxSqMtr.Enabled = isClassifying;
            uxSqFt.Enabled = isClassifying;

            uxAsBuiltClass.Enabled = isClassifying;
            uxAtRestClass.Enabled = isClassifying;
            uxInOperationClass.Enabled = !isClassifying || (isClassifying && !isIso14644);
            label40.Enabled = isClassifying;
            label6.Enabled = isClassifying;
            label7.Enabled = !isClassifying || (isClassifying && !isIso14644);
            uxArea.Enabled = isClassifying;
            label42.Enabled = isClassifying;
            uxStandard.Enabled = isClassifying;
            label38.Enabled = isClassifying;

            if (isClassifying)
            {
                label6.Text = "At Rest Class:";
                labelAtRestSampleTime.Text = "At Rest Sample Time:";
                labelAtRestVolume.Text = "At Rest Volume:";
            }
            else
            {
                label6.Text = "Class:";
                labelAtRestSampleTime.Text = "Sample Time:";
                labelAtRestVolume.Text = "Volume:";
            }

            panelMonitorLimits.Visible = !isClassifying;
            panelClassifyLimits.Visible = isClassifying;
        }

        private void EnableRecipeControls(bool enabled)
        {
            // Only direct child controls are toggled. Nested controls follow their parent's
            // Enabled state.
            foreach (Control c in Controls)
                c.Enabled = enabled;
        }

        private void InitializeRecipeControls()
        {
            // Layout is suspended while many controls change, and resumed once at the end.
            SuspendLayout();
            uxCycles.Value = 1;
            uxStartDelayHours.Value = 0;
            uxStartDelayMinutes.Value = 0;
            uxStartDelaySeconds.Value = 10;
            uxHoldTimeHours.Value = 0;
            uxHoldTimeMinutes.Value = 0;
            uxHoldTimeSeconds.Value = 10;
            uxAsBuiltSampleTimeHours.Value = 0;
            uxAsBuiltSampleTimeMinutes.Value = 0;
            uxAsBuiltSampleTimeSeconds.Value = 10;
            uxAtRestSampleTimeHours.Value = 0;
            uxAtRestSampleTimeMinutes.Value = 0;
            uxAtRestSampleTimeSeconds.Value = 10;
            uxInOperationSampleTimeHours.Value = 0;
            uxInOperationSampleTimeMinutes.Value = 0;
            uxInOperationSampleTimeSeconds.Value = 10;

            uxFt3.Checked = true;
            uxLiters.Checked = false;
            uxM3.Checked = false;

            InitializeChannelControls();
            ResumeLayout();
        }

        private void InitializeChannelControls()
        {
            foreach (Control c in groupBoxChannels.Controls)
            {
                if (c is TextBox)
                {
                    ((TextBox)c).Text = string.Empty;
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = false;
                }
                else if (c is TrackBar)
                {
                    ((TrackBar)c).Value = ((TrackBar)c).Minimum;
                }
            }
        }

        private void UpdateRecipeControls()
        {
            if (selectedZone.Recipe == null)
                return;

            SuspendLayout();

            // Handlers are detached so that loading values from the recipe does not fire the edit
            // handlers and write back or mark the zone modified.
            uxAsBuiltSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxAsBuiltVolume.TextChanged -= uxVolume_TextChanged;

            uxAtRestSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxAtRestVolume.TextChanged -= uxVolume_TextChanged;

            uxInOperationSampleTimeHours.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationSampleTimeMinutes.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationSampleTimeSeconds.ValueChanged -= uxSampleTime_ValueChanged;
            uxInOperationVolume.TextChanged -= uxVolume_TextChanged;

            // A stored cycle count above the control's maximum is shown as the maximum, because
            // setting a NumericUpDown above its Maximum would throw.
            uxCycles.Value = selectedZone.Recipe.Cycles > uxCycles.Maximum
                ? uxCycles.Maximum
                : selectedZone.Recipe.Cycles;

            // Hours come from TotalHours, so durations of 24 hours or more stay in the hours
            // field, while minutes and seconds are the remainder components.
            uxStartDelayHours.Value = (uint)selectedZone.Recipe.DelayTime.TotalHours;
            uxStartDelayMinutes.Value = selectedZone.Recipe.DelayTime.Minutes;
            uxStartDelaySeconds.Value = selectedZone.Recipe.DelayTime.Seconds;
            uxHoldTimeHours.Value = (uint)selectedZone.Recipe.HoldTime.TotalHours;
            uxHoldTimeMinutes.Value = selectedZone.Recipe.HoldTime.Minutes;
            uxHoldTimeSeconds.Value = selectedZone.Recipe.HoldTime.Seconds;
            uxAsBuiltSampleTimeHours.Value = (uint)selectedZone.Recipe.SampleTime.TotalHours;
            uxAsBuiltSampleTimeMinutes.Value = selectedZone.Recipe.SampleTime.Minutes;
            uxAsBuiltSampleTimeSeconds.Value = selectedZone.Recipe.SampleTime.Seconds;
            uxAtRestSampleTimeHours.Value = (uint)selectedZone.Recipe.AtRestSampleTime.TotalHours;
            uxAtRestSampleTimeMinutes.Value = selectedZone.Recipe.AtRestSampleTime.Minutes;
            uxAtRestSampleTimeSeconds.Value = selectedZone.Recipe.AtRestSampleTime.Seconds;
            uxInOperationSampleTimeHours.Value = (uint)selectedZone.Recipe.InOperationSampleTime.TotalHours;
            uxInOperationSampleTimeMinutes.Value = selectedZone.Recipe.InOperationSampleTime.Minutes;
            uxInOperationSampleTimeSeconds.Value = selectedZone.Recipe.InOperationSampleTime.Seconds;

            UpdateVolumeControl();

            switch (selectedZone.Recipe.VolumeDisplayUnit)
            {
                case VolumeType.FT3:
                    uxFt3.Checked = true;
                    break;
                // A Liters display unit is migrated to M3 in the recipe, and the volumes are
                // redrawn in the new unit.
                case VolumeType.Liters:
                    uxM3.Checked = true;
                    selectedZone.Recipe.VolumeDisplayUnit = VolumeType.M3;
                    UpdateVolumeControl();
                    break;
                case VolumeType.M3:
                    uxM3.Checked = true;
                    break;
            }

            // update the units
            uxUnits.Items.Clear();
            uxUnits.Items.AddRange(unitsAll);
            // The selected index comes straight from the enum, so CountUnits order must match
            // unitsAll.
            uxUnits.SelectedIndex = (int)selectedZone.Recipe.ParticleCountUnits;
            comboBoxGas.SelectedIndex = (int)selectedZone.Recipe.GasType;

            UpdateChannelControls();
            
            uxAsBuiltSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxAsBuiltVolume.TextChanged += uxVolume_TextChanged;

            uxAtRestSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxAtRestVolume.TextChanged += uxVolume_TextChanged;

            uxInOperationSampleTimeHours.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationSampleTimeMinutes.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationSampleTimeSeconds.ValueChanged += uxSampleTime_ValueChanged;
            uxInOperationVolume.TextChanged += uxVolume_TextChanged;

            ResumeLayout();
        }

        private int VolumeToSeconds(VolumeType volumeType, decimal flowRateLPM, decimal volume)
        {
            var seconds = default(decimal);
            switch (volumeType)
            {
                case VolumeType.Liters:
                    // seconds = litres / LPM × 60. For example, 28.3 L at 28.3 L/min gives 60 s. A
                    // zero flow rate would throw DivideByZeroException.
                    seconds = volume / flowRateLPM * DEFAULT_VELOCITY;
                    break;
                case VolumeType.FT3:
                    // One cubic foot is taken as 28.3 L, so 1 ft³ at 28.3 L/min gives 60 s.
                    seconds = volume * 28.3m / flowRateLPM * DEFAULT_VELOCITY;
                    break;
                case VolumeType.M3:
                    seconds = volume * 1000 / flowRateLPM * DEFAULT_VELOCITY;
                    break;
                default:
                    // An unknown unit gives 60 seconds.
                    seconds = DEFAULT_VELOCITY;
                    break;
            }

            int internSeconds = 0;
            try
            {
                // Rounds up, so the sampled volume is never below the target. An overflowing
                // result is capped at 360000 s, which is 100 hours.
                internSeconds = Convert.ToInt32(Math.Ceiling(seconds));
            }
            catch (OverflowException)
            {
                internSeconds = 360000;
            }

            return internSeconds;
        }

        private decimal SecondsToVolume(int seconds, VolumeType volumeUnits)
        {
            switch (volumeUnits)
            {
                case VolumeType.Liters:
                    // This is the inverse of VolumeToSeconds. For example, 60 s at 28.3 L/min
                    // gives 28.3 L, or 0.0283 m³, or 1 ft³.
                    return seconds * (instrument.FlowRateLitresPerMinute / 60.0m);

                case VolumeType.M3:
                    return seconds * (instrument.FlowRateLitresPerMinute / 1000m / 60.0m);

                case VolumeType.FT3:
                   return seconds * (instrument.FlowRateLitresPerMinute / 28.3m / 60.0m);

                default:
                    return 0.0m;
            }
        }

        private void UpdateVolumeControl()
        {
            if (selectedZone.Recipe == null)
                return;

            // Fractional seconds are truncated before conversion, and the result is shown with
            // four decimals.
            var volume = SecondsToVolume((int)selectedZone.Recipe.SampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxAsBuiltVolume.Text = volume.ToString("F4");

            volume = SecondsToVolume((int)selectedZone.Recipe.AtRestSampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxAtRestVolume.Text = volume.ToString("F4");

            volume = SecondsToVolume((int)selectedZone.Recipe.InOperationSampleTime.TotalSeconds, selectedZone.Recipe.VolumeDisplayUnit);
            uxInOperationVolume.Text = volume.ToString("F4");
        }
    }
}
