/*
 * Modal dialog in which the user picks which data view columns to show. The caller may set the
 * public columns field before showing it. Load copies those hide flags into the check boxes,
 * inverted, and each box's CheckedChanged handler writes its state straight back into columns as
 * the user clicks. OK and Cancel only set DialogResult, which closes the modal form. The caller
 * then reads columns and must check the result itself, because changes are already stored even on
 * Cancel. Ch 7 and Ch 8 are offered only when the channel count given to the constructor is not 6.
 */
#region Using menmonics

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace TPLSecureFormsApp
{
  public class SelectColumnsForm : Form
  {
    #region Private constants, enums, structs, & fields ****************************************************

    /// <summary>
    /// Channel count of a standard unit. It is the constructor's default, and Load hides Ch 7 and
    /// Ch 8 only when the count equals it.
    /// </summary>
    private const int STD_CHS       = 6;

    #endregion =====================================================================

    #region Dispose method *********************************************************

    /// <summary>
    /// Releases the designer component container when disposing is true and the container exists,
    /// then lets Form release the controls themselves.
    /// </summary>
    protected override  void Dispose ( bool disposing )
    {
      if ( disposing  &&  ( components != null ) )  { components.Dispose () ;  }
      base.Dispose ( disposing ) ;
    }

    #endregion =====================================================================


    #region InitializeComponent method *********************************************

    /// <summary>
    /// Builds two columns of check boxes. Type, Sample ID, Device Status, Sample Time, VoL and
    /// Analog 1 to 4 sit at x 78, and Ch 1 to Ch 8 sit at x 265. Each row is 23 pixels below the
    /// last, starting at y 53. Every box starts checked. Each Checked value is set before its
    /// CheckedChanged handler is attached, so building the form never writes to columns.
    /// </summary>
    private void InitializeComponent () {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColumnsForm));
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.checkBoxType = new System.Windows.Forms.CheckBox();
      this.checkBoxSampleID = new System.Windows.Forms.CheckBox();
      this.checkBoxDeviceStatus = new System.Windows.Forms.CheckBox();
      this.checkBoxSampleTime = new System.Windows.Forms.CheckBox();
      this.checkBoxCh1 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh2 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh3 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh4 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh5 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh6 = new System.Windows.Forms.CheckBox();
      this.checkBoxVoL = new System.Windows.Forms.CheckBox();
      this.checkBoxAnalog1 = new System.Windows.Forms.CheckBox();
      this.checkBoxAnalog2 = new System.Windows.Forms.CheckBox();
      this.checkBoxAnalog3 = new System.Windows.Forms.CheckBox();
      this.checkBoxAnalog4 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh8 = new System.Windows.Forms.CheckBox();
      this.checkBoxCh7 = new System.Windows.Forms.CheckBox();
      // Layout is suspended while every control is configured and resumed at the end, so positions
      // are worked out once rather than after each property change.
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      // Anchored to the bottom left so that the button follows the lower edge if the client area
      // changes size. OK mirrors it on the right.
      this.buttonCancel.Location = new System.Drawing.Point(78, 306);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      // Tab order runs OK (10), Cancel (11), then the boxes 12 to 28 in this order: Type, Sample
      // ID, Device Status, Sample Time, Ch 1 to Ch 6, VoL, Analog 1 to 4, Ch 7, Ch 8.
      this.buttonCancel.TabIndex = 11;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // Cancel only sets DialogResult. It does not restore the flags that the check boxes have
      // already written into columns.
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonOK.Location = new System.Drawing.Point(265, 306);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 10;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      // OK likewise only sets DialogResult. Whatever the boxes hold at that moment is already in
      // columns.
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // checkBoxType
      // 
      this.checkBoxType.Anchor = System.Windows.Forms.AnchorStyles.Left;
      // AutoSize lets the box fit its caption, so the Size below acts only as a starting size.
      this.checkBoxType.AutoSize = true;
      // Checked and CheckState are both set to checked here. The handler is attached a few lines
      // later, so no CheckedChanged fires while the form is built.
      this.checkBoxType.Checked = true;
      this.checkBoxType.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxType.Location = new System.Drawing.Point(78, 53);
      this.checkBoxType.Name = "checkBoxType";
      this.checkBoxType.Size = new System.Drawing.Size(50, 17);
      this.checkBoxType.TabIndex = 12;
      this.checkBoxType.Text = "Type";
      this.checkBoxType.UseVisualStyleBackColor = true;
      // The handler stores the inverse of Checked, so hideType is true while this box is clear.
      this.checkBoxType.CheckedChanged += new System.EventHandler(this.checkBoxType_CheckedChanged);
      // 
      // checkBoxSampleID
      // 
      this.checkBoxSampleID.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxSampleID.AutoSize = true;
      this.checkBoxSampleID.Checked = true;
      this.checkBoxSampleID.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxSampleID.Location = new System.Drawing.Point(78, 76);
      this.checkBoxSampleID.Name = "checkBoxSampleID";
      this.checkBoxSampleID.Size = new System.Drawing.Size(75, 17);
      this.checkBoxSampleID.TabIndex = 13;
      this.checkBoxSampleID.Text = "Sample ID";
      this.checkBoxSampleID.UseVisualStyleBackColor = true;
      this.checkBoxSampleID.CheckedChanged += new System.EventHandler(this.checkBoxSampleID_CheckedChanged);
      // 
      // checkBoxDeviceStatus
      // 
      this.checkBoxDeviceStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxDeviceStatus.AutoSize = true;
      this.checkBoxDeviceStatus.Checked = true;
      this.checkBoxDeviceStatus.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxDeviceStatus.Location = new System.Drawing.Point(78, 99);
      this.checkBoxDeviceStatus.Name = "checkBoxDeviceStatus";
      this.checkBoxDeviceStatus.Size = new System.Drawing.Size(93, 17);
      this.checkBoxDeviceStatus.TabIndex = 14;
      this.checkBoxDeviceStatus.Text = "Device Status";
      this.checkBoxDeviceStatus.UseVisualStyleBackColor = true;
      this.checkBoxDeviceStatus.CheckedChanged += new System.EventHandler(this.checkBoxDeviceStatus_CheckedChanged);
      // 
      // checkBoxSampleTime
      // 
      this.checkBoxSampleTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxSampleTime.AutoSize = true;
      this.checkBoxSampleTime.Checked = true;
      this.checkBoxSampleTime.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxSampleTime.Location = new System.Drawing.Point(78, 122);
      this.checkBoxSampleTime.Name = "checkBoxSampleTime";
      this.checkBoxSampleTime.Size = new System.Drawing.Size(87, 17);
      this.checkBoxSampleTime.TabIndex = 15;
      this.checkBoxSampleTime.Text = "Sample Time";
      this.checkBoxSampleTime.UseVisualStyleBackColor = true;
      this.checkBoxSampleTime.CheckedChanged += new System.EventHandler(this.checkBoxSampleTime_CheckedChanged);
      // 
      // checkBoxCh1
      // 
      this.checkBoxCh1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh1.AutoSize = true;
      this.checkBoxCh1.Checked = true;
      this.checkBoxCh1.CheckState = System.Windows.Forms.CheckState.Checked;
      // The channel boxes form the right column at x 265. Ch 1 starts level with Type at y 53.
      this.checkBoxCh1.Location = new System.Drawing.Point(265, 53);
      this.checkBoxCh1.Name = "checkBoxCh1";
      this.checkBoxCh1.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh1.TabIndex = 16;
      this.checkBoxCh1.Text = "Ch 1";
      this.checkBoxCh1.UseVisualStyleBackColor = true;
      this.checkBoxCh1.CheckedChanged += new System.EventHandler(this.checkBoxCh1_CheckedChanged);
      // 
      // checkBoxCh2
      // 
      this.checkBoxCh2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh2.AutoSize = true;
      this.checkBoxCh2.Checked = true;
      this.checkBoxCh2.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxCh2.Location = new System.Drawing.Point(265, 76);
      this.checkBoxCh2.Name = "checkBoxCh2";
      this.checkBoxCh2.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh2.TabIndex = 17;
      this.checkBoxCh2.Text = "Ch 2";
      this.checkBoxCh2.UseVisualStyleBackColor = true;
      this.checkBoxCh2.CheckedChanged += new System.EventHandler(this.checkBoxCh2_CheckedChanged);
      // 
      // checkBoxCh3
      // 
      this.checkBoxCh3.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh3.AutoSize = true;
      this.checkBoxCh3.Checked = true;
      this.checkBoxCh3.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxCh3.Location = new System.Drawing.Point(265, 99);
      this.checkBoxCh3.Name = "checkBoxCh3";
      this.checkBoxCh3.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh3.TabIndex = 18;
      this.checkBoxCh3.Text = "Ch 3";
      this.checkBoxCh3.UseVisualStyleBackColor = true;
      this.checkBoxCh3.CheckedChanged += new System.EventHandler(this.checkBoxCh3_CheckedChanged);
      // 
      // checkBoxCh4
      // 
      this.checkBoxCh4.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh4.AutoSize = true;
      this.checkBoxCh4.Checked = true;
      this.checkBoxCh4.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxCh4.Location = new System.Drawing.Point(265, 122);
      this.checkBoxCh4.Name = "checkBoxCh4";
      this.checkBoxCh4.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh4.TabIndex = 19;
      this.checkBoxCh4.Text = "Ch 4";
      this.checkBoxCh4.UseVisualStyleBackColor = true;
      this.checkBoxCh4.CheckedChanged += new System.EventHandler(this.checkBoxCh4_CheckedChanged);
      // 
      // checkBoxCh5
      // 
      this.checkBoxCh5.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh5.AutoSize = true;
      this.checkBoxCh5.Checked = true;
      this.checkBoxCh5.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxCh5.Location = new System.Drawing.Point(265, 145);
      this.checkBoxCh5.Name = "checkBoxCh5";
      this.checkBoxCh5.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh5.TabIndex = 20;
      this.checkBoxCh5.Text = "Ch 5";
      this.checkBoxCh5.UseVisualStyleBackColor = true;
      this.checkBoxCh5.CheckedChanged += new System.EventHandler(this.checkBoxCh5_CheckedChanged);
      // 
      // checkBoxCh6
      // 
      this.checkBoxCh6.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh6.AutoSize = true;
      this.checkBoxCh6.Checked = true;
      this.checkBoxCh6.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxCh6.Location = new System.Drawing.Point(265, 168);
      this.checkBoxCh6.Name = "checkBoxCh6";
      this.checkBoxCh6.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh6.TabIndex = 21;
      this.checkBoxCh6.Text = "Ch 6";
      this.checkBoxCh6.UseVisualStyleBackColor = true;
      this.checkBoxCh6.CheckedChanged += new System.EventHandler(this.checkBoxCh6_CheckedChanged);
      // 
      // checkBoxVoL
      // 
      this.checkBoxVoL.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxVoL.AutoSize = true;
      this.checkBoxVoL.Checked = true;
      this.checkBoxVoL.CheckState = System.Windows.Forms.CheckState.Checked;
      // VoL continues the left column below Sample Time at y 145. Analog 1 to 4 follow at 168,
      // 191, 214 and 237.
      this.checkBoxVoL.Location = new System.Drawing.Point(78, 145);
      this.checkBoxVoL.Name = "checkBoxVoL";
      this.checkBoxVoL.Size = new System.Drawing.Size(45, 17);
      this.checkBoxVoL.TabIndex = 22;
      this.checkBoxVoL.Text = "VoL";
      this.checkBoxVoL.UseVisualStyleBackColor = true;
      this.checkBoxVoL.CheckedChanged += new System.EventHandler(this.checkBoxVoL_CheckedChanged);
      // 
      // checkBoxAnalog1
      // 
      this.checkBoxAnalog1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxAnalog1.AutoSize = true;
      this.checkBoxAnalog1.Checked = true;
      this.checkBoxAnalog1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAnalog1.Location = new System.Drawing.Point(78, 168);
      this.checkBoxAnalog1.Name = "checkBoxAnalog1";
      this.checkBoxAnalog1.Size = new System.Drawing.Size(68, 17);
      this.checkBoxAnalog1.TabIndex = 23;
      this.checkBoxAnalog1.Text = "Analog 1";
      this.checkBoxAnalog1.UseVisualStyleBackColor = true;
      this.checkBoxAnalog1.CheckedChanged += new System.EventHandler(this.checkBoxAnalog1_CheckedChanged);
      // 
      // checkBoxAnalog2
      // 
      this.checkBoxAnalog2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxAnalog2.AutoSize = true;
      this.checkBoxAnalog2.Checked = true;
      this.checkBoxAnalog2.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAnalog2.Location = new System.Drawing.Point(78, 191);
      this.checkBoxAnalog2.Name = "checkBoxAnalog2";
      this.checkBoxAnalog2.Size = new System.Drawing.Size(68, 17);
      this.checkBoxAnalog2.TabIndex = 24;
      this.checkBoxAnalog2.Text = "Analog 2";
      this.checkBoxAnalog2.UseVisualStyleBackColor = true;
      this.checkBoxAnalog2.CheckedChanged += new System.EventHandler(this.checkBoxAnalog2_CheckedChanged);
      // 
      // checkBoxAnalog3
      // 
      this.checkBoxAnalog3.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxAnalog3.AutoSize = true;
      this.checkBoxAnalog3.Checked = true;
      this.checkBoxAnalog3.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAnalog3.Location = new System.Drawing.Point(78, 214);
      this.checkBoxAnalog3.Name = "checkBoxAnalog3";
      this.checkBoxAnalog3.Size = new System.Drawing.Size(68, 17);
      this.checkBoxAnalog3.TabIndex = 25;
      this.checkBoxAnalog3.Text = "Analog 3";
      this.checkBoxAnalog3.UseVisualStyleBackColor = true;
      this.checkBoxAnalog3.CheckedChanged += new System.EventHandler(this.checkBoxAnalog3_CheckedChanged);
      // 
      // checkBoxAnalog4
      // 
      this.checkBoxAnalog4.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxAnalog4.AutoSize = true;
      this.checkBoxAnalog4.Checked = true;
      this.checkBoxAnalog4.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAnalog4.Location = new System.Drawing.Point(78, 237);
      this.checkBoxAnalog4.Name = "checkBoxAnalog4";
      this.checkBoxAnalog4.Size = new System.Drawing.Size(68, 17);
      this.checkBoxAnalog4.TabIndex = 26;
      this.checkBoxAnalog4.Text = "Analog 4";
      this.checkBoxAnalog4.UseVisualStyleBackColor = true;
      this.checkBoxAnalog4.CheckedChanged += new System.EventHandler(this.checkBoxAnalog4_CheckedChanged);
      // 
      // checkBoxCh8
      // 
      this.checkBoxCh8.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh8.AutoSize = true;
      this.checkBoxCh8.Checked = true;
      this.checkBoxCh8.CheckState = System.Windows.Forms.CheckState.Checked;
      // Ch 8 is placed at y 214 below Ch 7 at 191, completing the channel column even though Load
      // may hide both boxes.
      this.checkBoxCh8.Location = new System.Drawing.Point(265, 214);
      this.checkBoxCh8.Name = "checkBoxCh8";
      this.checkBoxCh8.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh8.TabIndex = 28;
      this.checkBoxCh8.Text = "Ch 8";
      this.checkBoxCh8.UseVisualStyleBackColor = true;
      this.checkBoxCh8.CheckedChanged += new System.EventHandler(this.checkBoxCh8_CheckedChanged);
      // 
      // checkBoxCh7
      // 
      this.checkBoxCh7.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCh7.AutoSize = true;
      this.checkBoxCh7.Checked = true;
      this.checkBoxCh7.CheckState = System.Windows.Forms.CheckState.Checked;
      // Ch 7 is created after Ch 8 yet placed above it and given the lower tab index, 27.
      this.checkBoxCh7.Location = new System.Drawing.Point(265, 191);
      this.checkBoxCh7.Name = "checkBoxCh7";
      this.checkBoxCh7.Size = new System.Drawing.Size(48, 17);
      this.checkBoxCh7.TabIndex = 27;
      this.checkBoxCh7.Text = "Ch 7";
      this.checkBoxCh7.UseVisualStyleBackColor = true;
      this.checkBoxCh7.CheckedChanged += new System.EventHandler(this.checkBoxCh7_CheckedChanged);
      // 
      // SelectColumnsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      // Scaling follows the font, taking the 6 by 13 dimensions above as the design baseline, so
      // positions and sizes grow with a larger system font.
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(419, 396);
      // The order of these Add calls sets only the z order. Tab order comes from the TabIndex
      // values assigned above.
      this.Controls.Add(this.checkBoxCh8);
      this.Controls.Add(this.checkBoxCh7);
      this.Controls.Add(this.checkBoxAnalog4);
      this.Controls.Add(this.checkBoxAnalog3);
      this.Controls.Add(this.checkBoxAnalog2);
      this.Controls.Add(this.checkBoxAnalog1);
      this.Controls.Add(this.checkBoxVoL);
      this.Controls.Add(this.checkBoxCh6);
      this.Controls.Add(this.checkBoxCh5);
      this.Controls.Add(this.checkBoxCh4);
      this.Controls.Add(this.checkBoxCh3);
      this.Controls.Add(this.checkBoxCh2);
      this.Controls.Add(this.checkBoxCh1);
      this.Controls.Add(this.checkBoxSampleTime);
      this.Controls.Add(this.checkBoxDeviceStatus);
      this.Controls.Add(this.checkBoxSampleID);
      this.Controls.Add(this.checkBoxType);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      // A fixed dialog border with no minimize or maximize box keeps the dialog at its designed
      // size.
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      // The icon is read from the form's resource file under the key $this.Icon.
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectColumnsForm";
      // When shown, the dialog is centred over its parent form.
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Data View Columns Selection";
      // Load runs before the dialog first appears, and that is where the caller's flags reach the
      // boxes.
      this.Load += new System.EventHandler(this.SelectColumnsForm_Load);
      // ResumeLayout(false) skips the pending layout, and PerformLayout then runs it once with
      // every control in place.
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion ==============================================================

    #region public HideColumns struct **********************************************

    /// <summary>The structure used to transfer column selection to calling form.</summary>
    public struct HideColumns {
      /// <summary>
      /// Each flag is true when its column is to be hidden and false when it is shown. This is the
      /// opposite sense of the matching check box.
      /// </summary>
      public bool hideType;
      public bool hideID;
      public bool hideStatus;
      public bool hideTime;
      /// <summary>
      /// The Ch 1 to Ch 8 flags. hideCh7 and hideCh8 can be changed by the user only when Load has
      /// offered those boxes.
      /// </summary>
      public bool hideCh1;
      public bool hideCh2;
      public bool hideCh3;
      public bool hideCh4;
      public bool hideCh5;
      public bool hideCh6;
      public bool hideCh7;
      public bool hideCh8;
      /// <summary>
      /// hideVoL and hideA1 to hideA4 back the VoL and Analog 1 to 4 boxes.
      /// </summary>
      public bool hideVoL;
      public bool hideA1;
      public bool hideA2;
      public bool hideA3;
      public bool hideA4;

      /// <summary>
      /// Sets all 17 flags to the same value. new HideColumns(false) means every column is shown,
      /// and new HideColumns(true) means every column is hidden.
      /// </summary>
      public HideColumns (bool hide) {
        hideType    = hide;
        hideID      = hide;
        hideStatus  = hide;
        hideTime    = hide;
        hideCh1     = hide;
        hideCh2     = hide;
        hideCh3     = hide;
        hideCh4     = hide;
        hideCh5     = hide;
        hideCh6     = hide;
        hideCh7     = hide;
        hideCh8     = hide;
        hideVoL     = hide;
        hideA1      = hide;
        hideA2      = hide;
        hideA3      = hide;
        hideA4      = hide;
      }
    } // end of struct HideColumns

    #endregion =====================================================================

    #region Public fields **********************************************************

    /// <summary>Column selection that can be read using form.columns.</summary>
    public HideColumns columns = new HideColumns(false);

    #endregion =====================================================================

    #region Private fields *********************************************************

    /// <summary>
    /// Designer container for non-control components. Dispose releases it only when it is not null.
    /// </summary>
    private IContainer components = null;

    private Button buttonCancel;
    private Button buttonOK;
    private CheckBox checkBoxType;
    private CheckBox checkBoxSampleID;
    private CheckBox checkBoxDeviceStatus;
    private CheckBox checkBoxSampleTime;
    private CheckBox checkBoxCh1;
    private CheckBox checkBoxCh2;
    private CheckBox checkBoxCh3;
    private CheckBox checkBoxCh4;
    private CheckBox checkBoxCh5;
    private CheckBox checkBoxCh6;
    private CheckBox checkBoxVoL;
    private CheckBox checkBoxAnalog1;
    private CheckBox checkBoxAnalog2;
    private CheckBox checkBoxAnalog3;
    private CheckBox checkBoxAnalog4;
    private CheckBox checkBoxCh8;
    private CheckBox checkBoxCh7;

    /// <summary>
    /// The channel count passed to the constructor. Load compares it with STD_CHS to decide whether
    /// Ch 7 and Ch 8 are offered.
    /// </summary>
    private uint totalChannels;

    #endregion =====================================================================

    //==========================================================================

    #region Constructor(s) *********************************************************

    public SelectColumnsForm(uint channels = STD_CHS) {
      // The controls must exist before anything touches them, so InitializeComponent comes first.
      // totalChannels is read only later, in Load.
      InitializeComponent();
      // Any value is accepted. Only 6 hides Ch 7 and Ch 8, so 8 shows them, and so would 4 or 0.
      totalChannels = channels;
    }

    #endregion =====================================================================

    //**********************************************************************
    //***   Private event handlers                                   *******
    #region Private event handlers *************************************************

    private void SelectColumnsForm_Load(object sender, EventArgs e) {
      // Each box shows the inverse of its flag, so with hideType true the Type box is cleared.
      // Setting Checked raises CheckedChanged only when the value changes, and that handler writes
      // back the very flag it was loaded from, so loading leaves columns as the caller set it.
      checkBoxType.Checked = !columns.hideType;
      checkBoxSampleID.Checked = !columns.hideID;
      checkBoxDeviceStatus.Checked = !columns.hideStatus;
      checkBoxSampleTime.Checked = !columns.hideTime;
      checkBoxCh1.Checked = !columns.hideCh1;
      checkBoxCh2.Checked = !columns.hideCh2;
      checkBoxCh3.Checked = !columns.hideCh3;
      checkBoxCh4.Checked = !columns.hideCh4;
      checkBoxCh5.Checked = !columns.hideCh5;
      checkBoxCh6.Checked = !columns.hideCh6;
      // With the standard 6 channels, the Ch 7 and Ch 8 boxes are disabled and hidden so the user
      // cannot change them. They are set checked. If they still hold the checked state from
      // InitializeComponent, this raises no event, and hideCh7 and hideCh8 keep whatever the
      // caller put in columns.
      if (totalChannels == STD_CHS) { 
        checkBoxCh7.Enabled = false;
        checkBoxCh8.Enabled = false;
        checkBoxCh7.Visible = false;
        checkBoxCh8.Visible = false;
        checkBoxCh7.Checked = true;
        checkBoxCh8.Checked = true;
      }
      else {
        // Any other count, 8 for example, offers both boxes and loads them from the caller's flags
        // like the rest.
        checkBoxCh7.Enabled = true;
        checkBoxCh8.Enabled = true;
        checkBoxCh7.Visible = true;
        checkBoxCh8.Visible = true;
        checkBoxCh7.Checked = !columns.hideCh7;
        checkBoxCh8.Checked = !columns.hideCh8;
      }
      // VoL and the four analog boxes are loaded the same way whatever the channel count.
      checkBoxVoL.Checked = !columns.hideVoL;
      checkBoxAnalog1.Checked = !columns.hideA1;
      checkBoxAnalog2.Checked = !columns.hideA2;
      checkBoxAnalog3.Checked = !columns.hideA3;
      checkBoxAnalog4.Checked = !columns.hideA4;
    }

    private void buttonOK_Click(object sender, EventArgs e) {
      // Assigning DialogResult on a modal form closes it and makes ShowDialog return this value.
      // The flags in columns already match the boxes at this point.
      DialogResult = DialogResult.OK;
    }

    private void buttonCancel_Click(object sender, EventArgs e) {
      // Cancel closes the dialog the same way, but the handlers have already written every change
      // into columns. A caller that wants to discard the changes must keep its own copy and check
      // the result. Closing with the title bar button also makes ShowDialog return Cancel.
      DialogResult = DialogResult.Cancel;
    }

    private void checkBoxType_CheckedChanged(object sender, EventArgs e) {
      // Clearing Type sets hideType true, and checking it again sets it back to false. Like the
      // handlers below, this fires on every click and on any change Load makes.
      columns.hideType = !checkBoxType.Checked;
    }

    private void checkBoxSampleID_CheckedChanged(object sender, EventArgs e) {
      // Same inverse mapping: a cleared Sample ID box means hideID is true.
      columns.hideID = !checkBoxSampleID.Checked;
    }

    private void checkBoxDeviceStatus_CheckedChanged(object sender, EventArgs e) {
      // A cleared Device Status box hides the status column by setting hideStatus.
      columns.hideStatus = !checkBoxDeviceStatus.Checked;
    }

    private void checkBoxSampleTime_CheckedChanged(object sender, EventArgs e) {
      // A cleared Sample Time box sets hideTime true.
      columns.hideTime = !checkBoxSampleTime.Checked;
    }

    private void checkBoxCh1_CheckedChanged(object sender, EventArgs e) {
      // Ch 1 to Ch 6 are offered for every channel count, so these six handlers are always
      // reachable by the user.
      columns.hideCh1 = !checkBoxCh1.Checked;
    }

    private void checkBoxCh2_CheckedChanged(object sender, EventArgs e) {
      // A cleared Ch 2 box sets hideCh2 true.
      columns.hideCh2 = !checkBoxCh2.Checked;
    }

    private void checkBoxCh3_CheckedChanged(object sender, EventArgs e) {
      // A cleared Ch 3 box sets hideCh3 true.
      columns.hideCh3 = !checkBoxCh3.Checked;
    }

    private void checkBoxCh4_CheckedChanged(object sender, EventArgs e) {
      // A cleared Ch 4 box sets hideCh4 true.
      columns.hideCh4 = !checkBoxCh4.Checked;
    }

    private void checkBoxCh5_CheckedChanged(object sender, EventArgs e) {
      // A cleared Ch 5 box sets hideCh5 true.
      columns.hideCh5 = !checkBoxCh5.Checked;
    }

    private void checkBoxCh6_CheckedChanged(object sender, EventArgs e) {
      // A cleared Ch 6 box sets hideCh6 true.
      columns.hideCh6 = !checkBoxCh6.Checked;
    }

    private void checkBoxVoL_CheckedChanged(object sender, EventArgs e) {
      // A cleared VoL box sets hideVoL true.
      columns.hideVoL = !checkBoxVoL.Checked;
    }

    private void checkBoxAnalog1_CheckedChanged(object sender, EventArgs e) {
      // The analog handlers map Analog 1 to 4 onto the short flag names hideA1 to hideA4.
      columns.hideA1 = !checkBoxAnalog1.Checked;
    }

    private void checkBoxAnalog2_CheckedChanged(object sender, EventArgs e) {
      // A cleared Analog 2 box sets hideA2 true.
      columns.hideA2 = !checkBoxAnalog2.Checked;
    }

    private void checkBoxAnalog3_CheckedChanged(object sender, EventArgs e) {
      // A cleared Analog 3 box sets hideA3 true.
      columns.hideA3 = !checkBoxAnalog3.Checked;
    }

    private void checkBoxAnalog4_CheckedChanged(object sender, EventArgs e) {
      // A cleared Analog 4 box sets hideA4 true.
      columns.hideA4 = !checkBoxAnalog4.Checked;
    }

    private void checkBoxCh7_CheckedChanged(object sender, EventArgs e) {
      // While the box is hidden and disabled for 6 channels, only code can trigger this, such as
      // Load setting Checked to true when the box is clear.
      columns.hideCh7 = !checkBoxCh7.Checked;
    }

    private void checkBoxCh8_CheckedChanged(object sender, EventArgs e) {
      // Mirrors the Ch 7 handler. With 8 channels, clearing Ch 8 sets hideCh8 true.
      columns.hideCh8 = !checkBoxCh8.Checked;
    }


    #endregion =====================================================================
  }
}
