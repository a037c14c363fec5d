using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TrakProLiteClassLibrary;
using TELDEVIA;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Fusion;
using TrakProLiteFormsAppSecure;
using static TrakProLiteClassLibrary.StandardDefs;

namespace TPLSecureFormsApp
{
    public partial class ZoneConfigurationPage : UserControl
    {
        /// <summary>
        /// Rebuild the sufficiency text for each room state from the current standard, zone recipe
        /// and instrument flow rate. When no standard or zone is selected, the box is left empty.
        /// </summary>
        private void UpdateMinSampleTime()
        {
            // Clear first so an early return leaves no text from a previous zone or standard.
            uxMinRequiredSampleTime.Text = string.Empty;
            if (selectedStandard == null)
                return;
            if (selectedZone == null)
                return;

            StringBuilder builder = new StringBuilder();
            TimeSpan ts;
            VolumeType volumeType = selectedStandard.VolumeUnits;
            decimal volumeDm3 = 0.0m;

            if (selectedStandard.standardType == StandardType.STNDRD_dual)
            {
                ts = new TimeSpan(0, 1, 0);
                // Volume for a one minute sample at the instrument flow rate, for example 60 s ×
                // 28.3 L/min / 60 = 28.3 litres.
                decimal volume = (decimal)ts.TotalSeconds * instrument.FlowRateLitresPerMinute / 60;

                if (selectedZone.Recipe != null)
                {
                    // Litres actually drawn in the saved At Rest time: 120 s at 28.3 L/min gives
                    // 120 × 28.3 / 60 = 56.6 litres, shown in the standard's volume units.
                    volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);
                    builder.AppendFormat("Current sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                        selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                        ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                        selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                        selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                        Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                        StandardStrings.VolumeUnits[(int)volumeType]);
                }
            }
            else if (selectedStandard.standardType == StandardType.STNDRD_dualOperational
                || selectedStandard.standardType == StandardType.STNDRD_dualRocket
                || selectedStandard.standardType == StandardType.STNDRD_IsoRocket)
            {
                // This must run before the Math.Max below, because that call reads
                // atRestSampleTime and inOperationSampleTime from the fields it sets.
                computeLargestParticleAndMinSampleTime();
                int tss = 0;
                // The required time is the larger of the time needed for the largest particle and
                // the standard's own minimum, so neither can be undercut. For example, 90 s and 60
                // s gives 90 s.
                tss = (int)Math.Max(atRestSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                // The recipe values are read here without a null check, unlike the dual branch, so
                // this branch expects selectedZone.Recipe to be set.
                decimal volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);

                builder.AppendLine();
                builder.AppendFormat("At Rest sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(inOperationSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.InOperationSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);

                builder.AppendLine();
                builder.AppendFormat("In Operation sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.InOperationSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.InOperationSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);
            }
            else
            {

                computeLargestParticleAndMinSampleTime();
                int tss = 0;
                // The As Built state is only reported outside the dual standards; those standards
                // show At Rest and In Operation alone.
                tss = (int)Math.Max(asBuiltSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                decimal volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                // Volume drawn in the configured As Built time, in litres, before conversion to
                // the display units.
                volumeDm3 = (decimal)selectedZone.Recipe.SampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);

                builder.AppendFormat("As Built sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.SampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.SampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.SampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.SampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(atRestSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.AtRestSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);

                builder.AppendLine();
                builder.AppendFormat("At Rest sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.AtRestSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.AtRestSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.AtRestSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);

                tss = (int)Math.Max(inOperationSampleTime.TotalSeconds, selectedStandard.MinimumRequiredSampleTimeForStandard.TotalSeconds);
                ts = new TimeSpan(0, 0, tss);
                volume = instrument.FlowRateLitresPerMinute * (tss / 60m);
                volumeDm3 = (decimal)selectedZone.Recipe.InOperationSampleTime.TotalSeconds * (instrument.FlowRateLitresPerMinute / 60);

                builder.AppendLine();
                builder.AppendFormat("In Operation sample time is {0} at {1}:{2}:{3} ({4} {5}).",
                    selectedZone.Recipe.InOperationSampleTime >= ts ? TPLSecureFormsApp.Properties.Resources.T_sufficient : TPLSecureFormsApp.Properties.Resources.T_insufficient,
                    ((int)selectedZone.Recipe.InOperationSampleTime.TotalHours).ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Minutes.ToString(TIME_FORMAT),
                    selectedZone.Recipe.InOperationSampleTime.Seconds.ToString(TIME_FORMAT),
                    Sample.ConvertLitresVolume(volumeDm3, volumeType).ToString(VOLUME_FORMAT),
                    StandardStrings.VolumeUnits[(int)volumeType]);
            }
            // Text must be set before the search below, because Find works on the text currently
            // in the control.
            uxMinRequiredSampleTime.Text = builder.ToString();

            // color red the words insufficient
            int j = uxMinRequiredSampleTime.Find(TPLSecureFormsApp.Properties.Resources.T_insufficient);
            while (j != -1)
            {
                Font regularFont = uxMinRequiredSampleTime.Font;
                Font boldFont = new Font(regularFont, FontStyle.Bold);
                uxMinRequiredSampleTime.SelectionFont = regularFont;
                uxMinRequiredSampleTime.SelectionColor = Color.Red;
                // Highlight a fixed 12 characters from each match; if the localized insufficient
                // text has another length, too much or too little of the line turns red.
                uxMinRequiredSampleTime.Select(j, 12);
                // Searching again from j + 1 finds later matches only, so the loop ends once Find
                // returns -1 past the last one.
                j = uxMinRequiredSampleTime.Find(TPLSecureFormsApp.Properties.Resources.T_insufficient, ++j, RichTextBoxFinds.None);
            }
        }

        private void uxStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            if (uxStandard.SelectedIndex == selectedStandardIndex)
                return;

            // With no selection, fall back to the manual configuration and store Standard 0.
            // Otherwise Standard is the list index plus one, so list item 0 is stored as 1.
            if (uxStandard.SelectedIndex == -1)
            {
                selectedStandardIndex = uxStandard.SelectedIndex;
                selectedStandard = ManualReportConfiguration.Instance;
                selectedZone.Standard = 0;
            }
            else
            {
                selectedStandardIndex = uxStandard.SelectedIndex;
                selectedStandard = (StandardsReportConfiguration)uxStandard.SelectedItem;
                selectedZone.Standard = (ushort)(selectedStandardIndex + 1);
            }

            // Throws if the area box is empty or does not parse in the current culture;
            // uxArea_KeyPress limits typing but does not stop an empty box.
            decimal area = decimal.Parse(uxArea.Text);
            if (uxSqFt.Checked)
            {
                selectedStandard.RoomAreaSquareFeet = area;
            }
            else
            {
                selectedStandard.RoomAreaSquareMetres = area;
            }

            UpdateZoneType();

            // Standards 2, 3 and 4 use separate At Rest and In Operation classes, both seeded from
            // the standard's current class. Every other standard starts all three classes at index
            // 0.
            if (selectedZone.Standard == 2
                || selectedZone.Standard == 3
                || selectedZone.Standard == 4)
            {

                selectedZone.ZoneClass = 0;
                selectedZone.ZoneAtRestClass = (ushort)selectedStandard.ClassLevelIndex;
                selectedZone.ZoneInOperationClass = (ushort)selectedStandard.ClassLevelIndex;
            }
            else
            {
                selectedZone.ZoneClass = 0;
                selectedZone.ZoneAtRestClass = 0;
                selectedZone.ZoneInOperationClass = 0;
            }

            // The manual standard takes every calibrated cut point of the instrument. The array is
            // copied, so later edits to it do not change the instrument's own array.
            if (selectedZone.Standard == 0)
            {
                UpdateLargestParticleSizeControl(true);

                selectedStandard.CutPointsSizesMicrometersSpecified = new decimal[instrument.CalibratedCutPointSizesMicrometres.Length];
                Array.Copy(instrument.CalibratedCutPointSizesMicrometres, selectedStandard.CutPointsSizesMicrometersSpecified, selectedStandard.CutPointsSizesMicrometersSpecified.Length);
            }
            else
            {
                UpdateLargestParticleSizeControl(false);
                UpdateStandardCutPointsSpecified();
            }

            UpdateClassLevelControl();

            // Recipe, recipe controls and the sample time text depend on the standard, class and
            // cut points set above, so they are refreshed in this order.
            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            // Area units follow the standard's measurement system. Setting these raises the
            // CheckedChanged handlers, which store AreaUnits on the zone.
            uxSqMtr.Checked = selectedStandard.MetricMeasurements;
            uxSqFt.Checked = !selectedStandard.MetricMeasurements;
            SetModified(true);
        }

        private void uxAsBuiltClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            selectedZone.ZoneClass = (ushort)uxAsBuiltClass.SelectedIndex;
            // The standard is configured with the strictest class index across all three room
            // states, not only the one just edited.
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            if (selectedZone.Standard != 0)
            {
                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                // For the dual rocket standard, the user limits are picked by the edited class
                // index, which must be within UserDefinedLimits.
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneClass];
            }

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        private void uxAtRestClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            selectedZone.ZoneAtRestClass = (ushort)uxAtRestClass.SelectedIndex;
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            if (selectedZone.Standard != 0)
            {
                if (selectedZone.Standard == 2
                    || selectedZone.Standard == 3
                    || selectedZone.Standard == 4)
                {
                    // For standards 2 to 4, In Operation follows At Rest; setting the index raises
                    // that handler, which repeats the recalculation for the new class.
                    uxInOperationClass.SelectedIndex = uxAtRestClass.SelectedIndex;
                }

                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneAtRestClass];
            }

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        private void uxInOperationClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing || selectedZone == null)
                return;

            selectedZone.ZoneInOperationClass = (ushort)uxInOperationClass.SelectedIndex;
            ushort max = Math.Max(selectedZone.ZoneClass, Math.Max(selectedZone.ZoneAtRestClass, selectedZone.ZoneInOperationClass));
            selectedStandard.ClassLevelIndex = max;

            if (selectedZone.Standard != 0)
            {
                UpdateLargestParticleSizeControl(true);
                UpdateStandardCutPointsSpecified();
            }

            if (selectedStandard.standardType == StandardType.STNDRD_dualRocket)
            {
                selectedStandard.UserConcentrationLimits = UserDefinedLimits[selectedZone.ZoneInOperationClass];
            }

            ConfigureRecipe(false);
            UpdateRecipeControls();
            UpdateMinSampleTime();
            UpdateLocationsRequired();
            SetModified(true);
        }

        private bool CheckStatusAndClass(int statusIndex, int classIndex)
        {
            if (selectedStandard.IsValidRoomStatusAndClass(statusIndex, classIndex))
            {
                return true;
            }
            return false;
        }

        private void uxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the first character of the culture's decimal separator is accepted as the
            // decimal key.
            char dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != dec)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == dec) && ((sender as TextBox).Text.IndexOf(dec) > -1))
            {
                e.Handled = true;
            }
        }

        private void uxArea_Leave(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;

            // An empty box leaves the zone's stored area unchanged.
            if (uxArea.Text != "")
            {
                decimal area = decimal.Parse(uxArea.Text);
                selectedZone.Area = area;
            }
        }

        private void uxSqFt_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;
            if (!uxSqFt.Checked) return;

            selectedZone.AreaUnits = (ushort)TrakProLiteClassLibrary.StandardDefs.DimensionsType.DIM_ftSq;
            // Re-run the area text handling so the value is processed under the newly chosen
            // units.
            uxArea_TextChanged(this, new EventArgs());
        }

        private void uxSqMtr_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;
            if (selectedZone == null) return;
            if (!uxSqMtr.Checked) return;

            selectedZone.AreaUnits = (ushort)TrakProLiteClassLibrary.StandardDefs.DimensionsType.DIM_mtrSq;
            uxArea_TextChanged(this, new EventArgs());
        }

        private void uxLocationAdd_Click(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            if (selectedZone == null) return;

            if (locationsCopy.GetAvailableLocations() > 0)
            {
                AddLocation();
                SetModified(true);
            }
            else
            {
                MessageBox.Show("There are no more available locations which may be configured on this device.");
            }
        }

        private void uxLocationAuto_Click(object sender, EventArgs e)
        {
            int a = locationsCopy.GetAvailableLocations();
            // Auto-fill needs at least as many free device locations as the standard's minimum for
            // this area and air flow.
            if (a > 0 && a >= this.selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea)
            {
                int lcns = this.selectedStandard.MinimumNumberOfSampleLocationsForAirFlowAndArea;

                // A minimum of zero is taken to mean that no area has been entered.
                if (lcns == 0)
                {
                    MessageBox.Show("Please enter a non-zero value for the zone area.");
                    return;
                }

                // Clearing the edit box makes AddLocation generate names rather than reuse the
                // typed one.
                uxLocationEdit.Text = string.Empty;

                // Adds only up to the minimum; existing locations count toward it and are never
                // removed.
                while (uxLocations.Items.Count < (lcns))
                {
                    AddLocation();
                }
                SetModified(true);
            }
            else
            {
                MessageBox.Show("There are not enough available locations which may be configured on this device.");
            }
        }

        private void AddLocation()
        {
            string name;
            TreeNode node;
            int b;

            if (string.IsNullOrEmpty(uxLocationEdit.Text))
            {
                // Longer labels allow the full location word; short label lengths use the three
                // letter form.
                name = instrument.RecipeLabelLength > 10 ? TELDEVIAStrings.Location : "Loc";
                name += "01";

                // is the location name already in the list?
                if (uxLocations.FindStringExact(name) > -1)
                {
                    int relativeIndex = -1;
                    int num;
                    String prefix = "";
                    // the incremented location name will not be in the list (hopefully)
                    if (name.StartsWith("Location"))
                    {
                        prefix = "Location";
                        relativeIndex = 8;
                    }
                    else if (name.StartsWith("Loc"))
                    {
                        prefix = "Loc";
                        relativeIndex = 3;
                    }
                    if (relativeIndex > -1
                      && relativeIndex < name.Length)
                    {
                        // Increment the numeric suffix until the name is unused, for example Loc01
                        // becoming Loc02 and then Loc03. A suffix that does not parse as Int16
                        // stops the search, and the duplicate check below then rejects the name.
                        do
                        {
                            string substr = name.Substring(relativeIndex);
                            try
                            {
                                num = Convert.ToInt16(substr);
                                num++;
                                name = string.Format("{0}{1}", prefix, num.ToString(TIME_FORMAT));
                            }
                            catch (Exception)
                            {
                                break;
                            }
                        } while (uxLocations.FindStringExact(name) >= 0);
                    }
                }
            }
            else
            {
                name = uxLocationEdit.Text;
            }

            if (uxLocations.FindStringExact(name) >= 0)
            {
                MessageBox.Show("This name already exists. Please enter another.");
                return;
            }

            // The name is added to the list before AddNew, so if AddNew returns -1 the list shows
            // an entry that has no stored location.
            uxLocations.Items.Add(name);

            b = locationsCopy.AddNew(name, selectedZone.ZoneId);
            if (b == -1)
            {
                MessageBox.Show(string.Format("Unable to create a new location. The maximum number of locations for this device have already been defined."));
                return;
            }
            locationsCopy[b].Modified = true;

            SetModified(true);
            node = new TreeNode(name, (int)TrakProLiteForms.Images.Location, (int)TrakProLiteForms.Images.Location);
            node.Name = node.Text;
            node.Tag = NodeType.LOCATION;
            selectedZoneNode.Nodes.Add(node);

            UpdateLocationsRequired();
        }

        private void uxLocationRemove_Click(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            if (uxLocations.SelectedIndex < 0) return;

            int index = uxLocations.SelectedIndex;
            string name = (string)uxLocations.SelectedItem;
            uxLocations.Items.RemoveAt(index);
            locationsCopy.Remove(name, selectedZone.ZoneId);
            instrument.Locations.Remove(name, selectedZone.ZoneId);

            selectedZoneNode.Nodes.RemoveByKey(name);

            uxLocationEdit.Clear();
            uxLocations.SelectedIndex = -1;
            UpdateLocationsRequired();

            SetModified(true);
        }

        private void uxLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || Closing) return;

            if (uxLocations.SelectedIndex < 0)
            {
                uxLocationRemove.Enabled = false;
                uxLocationEdit.Enabled = true;
                return;
            }
            int index = locationsCopy.Find(uxLocations.Text, selectedZone.ZoneId);
            if (index >= 0)
            {
                uxLocationRemove.Enabled = !locationsCopy[index].Locked;
            }

            // Detach the handler while copying the selected name, so filling the edit box is not
            // treated as a user edit.
            uxLocationEdit.TextChanged -= uxLocationEdit_TextChanged;
            uxLocationEdit.Text = (string)uxLocations.SelectedItem;
            uxLocationEdit.TextChanged += uxLocationEdit_TextChanged;
        }

        public bool CheckZoneModified()
        {
            if (selectedZone == null)
                return true;

            if (selectedZone.Modified)
            {
                // Answering No keeps the pending changes and tells the caller to stay on this
                // zone. Yes discards the modified flag.
                if (MessageBox.Show(TPLSecureFormsApp.Properties.Resources.changeMadeWarning, TPLSecureFormsApp.Properties.Resources.devWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
                selectedZone.Modified = false;
            }

            return true;
        }

        private void uxZoneCreate_Click(object sender, EventArgs e)
        {
            if (!CheckZoneModified())
            {
                return;
            }

            int i = instrument.Zones.AddNew();
            if (i == -1)
            {
                MessageBox.Show(string.Format("Unable to create a new zone. The maximum number of zones for this device have already been defined."));
                return;
            }
            JsonZone newZone = (JsonZone)instrument.Zones[i];
            if (selectedZone != null)
            {
                newZone.Type = selectedZone.Type;
                newZone.ZoneClass = selectedZone.ZoneClass;
                newZone.ZoneAtRestClass = selectedZone.ZoneAtRestClass;
                newZone.ZoneInOperationClass = selectedZone.ZoneInOperationClass;
                newZone.Standard = selectedZone.Standard;
                newZone.AreaUnits = selectedZone.AreaUnits;
                newZone.Area = selectedZone.Area;
                newZone.LargestParticle = selectedZone.LargestParticle;
                // A new zone starts as a copy of the selected zone's settings. The Recipe
                // reference is assigned, not copied, so both zones share one recipe object.
                newZone.Recipe = selectedZone.Recipe;
            }
            else
            {
                selectedZone = new JsonZone();
                locationsCopy.Clear();
            }

            // Start numbering after the count of valid zones and step forward past any name
            // already taken, for example Zone04 when Zone03 exists.
            int j = instrument.Zones.GetValid().Count + 1;
            StringBuilder sb = new StringBuilder();
            do
            {
                sb.Length = 0;
                sb.AppendFormat("Zone{0}", j.ToString(TIME_FORMAT));
                ++j;
            } while (instrument.Zones.Find(sb.ToString()) >= 0);
            newZone.Name = sb.ToString();
            // Trim the name to the device's label length.
            if (newZone.Name.Length > instrument.RecipeLabelLength)
            {
                newZone.Name = newZone.Name.Substring(0, (int)instrument.RecipeLabelLength);
            }

            List<ILocation> cl = new LocationList(0);
            // The new zone also gets the selected zone's location names, added under the new index
            // i.
            if (selectedZone.ZoneId != -1)
            {
                cl = instrument.Locations.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);
                foreach (var loc in cl)
                {
                    instrument.Locations.AddNew(loc.Name, i);
                }
            }

            // locations usually copied...
            selectedZoneNode = uiManager.AddZoneAndLocationNodes(deviceNode, newZone, cl);
            treeView.SelectedNode = selectedZoneNode;
            treeView.SelectedNode.Checked = true;

            SetModified(true);
            uxZone.Focus();

            string auditLogAction = string.Format("Zone Modify: Zone {0} added.",
                newZone.Name);
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, auditLogAction);
        }

        private void uxZoneDelete_Click(object sender, EventArgs e)
        {
            if (selectedZoneNode == null)
            {
                return;
            }

            if (MessageBox.Show(string.Format("Are you sure you want to delete Zone {0}?", selectedZone.Name), "Zone Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Collect the zone's locations before it is removed, so they can be removed from the
            // working copy, the device and its workflows.
            List<ILocation> cl = locationsCopy.FindAll(loc => loc.ZoneId == selectedZone.ZoneId);

            instrument.Zones.Remove(selectedZone.ZoneId);
            locationsCopy.RemoveLocations(cl);
            instrument.Locations.RemoveLocations(cl);
            instrument.Workflows.RemoveLocations(cl);

            string auditLogAction = string.Format("Zone Modify: Zone {0} deleted.", selectedZone.Name);
            AuditLogManager.Instance.LogAction(loginManager.CurrentUser, auditLogAction);

            TreeNode zoneNode = selectedZoneNode.Parent;
            treeView.Nodes.Remove(selectedZoneNode);

            if (zoneNode != null)
            {
                treeView.SelectedNode = zoneNode;
            }
            else
            {
                treeView.SelectedNode = deviceNode;
                InitializeControls();
            }
            // need to save deletion of locations
            mainPage.SaveCurrentConfigFile((JsonDevice)instrument);
        }

        private void UpdateLargestParticleSize()
        {
            if (initializing || Closing)
                return;
            if (selectedZone == null || selectedStandard == null)
                return;

            decimal cutPoint = 0.0m;
            // The last enabled channel wins, so LargestParticle relies on channels being ordered
            // by increasing cut point. With no channel enabled it is 0.
            for (int i = 0; i < selectedZone.Recipe.ChannelEnable.Length; i++)
            {
                if (selectedZone.Recipe.ChannelEnable[i])
                {
                    cutPoint = selectedZone.Recipe.CutPointsSizesMicrometersSpecified[i];
                }
            }
            selectedZone.LargestParticle = cutPoint;
            UpdateStandardCutPointsSpecified();
        }

        private void UpdateStandardCutPointsSpecified()
        {
        }
    }
}
