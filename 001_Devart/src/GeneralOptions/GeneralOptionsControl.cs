/*
 * Provides an options page with one check box for checking updates on startup, shown only when the
 * shell's IDE type is Studio. LoadToControls opens an edit session on an option group and copies
 * the stored flag into the box. ApplyChanges writes the box back and finishes the group keeping
 * changes, while DiscardChanges finishes the same group without keeping them. ApplyChanges relies
 * on the group stored by LoadToControls, so LoadToControls must run first.
 */
#pragma warning disable     1591         // Missing XML comment for publicly visible type or member
#pragma warning disable     1587         // XML comment is not placed on a valid element

namespace GeneralOptions
{
  using DevExpress.XtraEditors;
  using Devart.Shell;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Devart.Shell.Controls;

  internal class GeneralOptionsControl 
    : BaseOptionsControl
  {
    /// <summary>
    /// Set by LoadToControls and dereferenced by ApplyChanges, so calling ApplyChanges before
    /// loading throws a null reference.
    /// </summary>
    private IOptionGroup optionGroup;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GeneralOptionsControl()
    {
      InitializeComponent();
      // Runs after InitializeComponent so the localized texts replace the captions set there.
      TranslateComponent();
      // The check box starts hidden from InitializeComponent; loading and applying still read and
      // write its value for other IDE types.
      if (ServiceManager.Shell.IdeType == IdeType.Studio)
        checkUpdatesOnStartupCheckEdit.Visible = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
        components.Dispose();
      base.Dispose( disposing );
    }

    public override string HelpKeyword
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Devart.Shell.Common.CommonHelpKeywords.OptionsEnvironment;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadToControls()
    {
      optionGroup = ServiceManager.Options.StartEditGroup(StringResources.StringLookup.HBkdSiutLw(170));
      // The stored value is cast straight to bool, so a missing or non-bool value throws here.
      checkUpdatesOnStartupCheckEdit.Checked = (bool) optionGroup.GetValue(StringResources.StringLookup.HBkdSiutLw(184));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ApplyChanges()
    {
      optionGroup.SetValue(StringResources.StringLookup.HBkdSiutLw(184), checkUpdatesOnStartupCheckEdit.Checked);
      // Passing true ends the edit group keeping the change; DiscardChanges ends the same group
      // with false.
      ServiceManager.Options.FinishEditGroup(StringResources.StringLookup.HBkdSiutLw(170), true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DiscardChanges()
    {
      base.DiscardChanges();
      ServiceManager.Options.FinishEditGroup(StringResources.StringLookup.HBkdSiutLw(170), false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      settingsLabel = new LabelControl();
      checkUpdatesOnStartupCheckEdit = new CheckEdit();
      layoutPanel = new TableLayoutPanel();
      ((ISupportInitialize) checkUpdatesOnStartupCheckEdit).BeginInit();
      ((ISupportInitialize) checkUpdatesOnStartupCheckEdit.Properties).BeginInit();
      layoutPanel.SuspendLayout();
      SuspendLayout();
      settingsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      settingsLabel.Appearance.Font = new System.Drawing.Font(StringResources.StringLookup.HBkdSiutLw(230), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0xCC);
      settingsLabel.Appearance.Options.UseFont = true;
      settingsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      settingsLabel.LineLocation = LineLocation.Bottom;
      settingsLabel.LineVisible = true;
      settingsLabel.Location = new System.Drawing.Point(0, 0);
      settingsLabel.Margin = new Padding(0, 0, 0, 8);
      settingsLabel.Name = StringResources.StringLookup.HBkdSiutLw(246);
      settingsLabel.Size = new System.Drawing.Size(408, 13);
      settingsLabel.TabIndex = 0;
      settingsLabel.Text = StringResources.StringLookup.HBkdSiutLw(276);
      checkUpdatesOnStartupCheckEdit.Location = new System.Drawing.Point(8, 21);
      checkUpdatesOnStartupCheckEdit.Margin = new Padding(8, 0, 0, 8);
      checkUpdatesOnStartupCheckEdit.Name = StringResources.StringLookup.HBkdSiutLw(302);
      checkUpdatesOnStartupCheckEdit.Properties.AutoWidth = true;
      checkUpdatesOnStartupCheckEdit.Properties.Caption = StringResources.StringLookup.HBkdSiutLw(354);
      checkUpdatesOnStartupCheckEdit.Size = new System.Drawing.Size(209, 19);
      checkUpdatesOnStartupCheckEdit.TabIndex = 1;
      checkUpdatesOnStartupCheckEdit.Visible = false;
      layoutPanel.ColumnCount = 1;
      layoutPanel.ColumnStyles.Add(new ColumnStyle());
      layoutPanel.Controls.Add(settingsLabel, 0, 0);
      layoutPanel.Controls.Add(checkUpdatesOnStartupCheckEdit, 0, 1);
      layoutPanel.Dock = DockStyle.Fill;
      layoutPanel.Location = new System.Drawing.Point(0, 0);
      layoutPanel.Name = StringResources.StringLookup.HBkdSiutLw(432);
      layoutPanel.RowCount = 6;
      layoutPanel.RowStyles.Add(new RowStyle());
      layoutPanel.RowStyles.Add(new RowStyle());
      layoutPanel.RowStyles.Add(new RowStyle());
      layoutPanel.RowStyles.Add(new RowStyle());
      layoutPanel.RowStyles.Add(new RowStyle());
      layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      layoutPanel.Size = new System.Drawing.Size(408, 292);
      layoutPanel.TabIndex = 0;
      Controls.Add(layoutPanel);
      Name = StringResources.StringLookup.HBkdSiutLw(458);
      ((ISupportInitialize) checkUpdatesOnStartupCheckEdit.Properties).EndInit();
      ((ISupportInitialize) checkUpdatesOnStartupCheckEdit).EndInit();
      layoutPanel.ResumeLayout(false);
      layoutPanel.PerformLayout();
      ResumeLayout(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TranslateComponent()
    {
      settingsLabel.Text = Devart.DbForge.CommonServicesRes.EnvGeneralOptions_lbSettingsPan_Text;
      checkUpdatesOnStartupCheckEdit.Properties.Caption = Devart.DbForge.CommonServicesRes.EnvGeneralOptions_chkCheckUpdatesOnStartup_Properties_Caption;
    }

    private IContainer components;
    private LabelControl settingsLabel;
    private CheckEdit checkUpdatesOnStartupCheckEdit;
    private TableLayoutPanel layoutPanel;
  }
}
