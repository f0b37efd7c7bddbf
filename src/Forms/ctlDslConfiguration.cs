/*
 * Binds one DSL profile and one DSL connection configuration to the controls laid out in the
 * designer part of this user control. SetData stores both objects, InitForm fills the profile
 * check lists and the termination, ATM, WAN, IPoE, PPP, VLAN and address fields from them,
 * CopyFormTo reads the controls back into caller-supplied objects, and SetFormToConfig reloads the
 * fields from another configuration. Several SelectedIndexChanged handlers write the chosen value
 * straight into the stored config and show or hide the matching group boxes, so loading a field
 * also fires these handlers. The load and copy methods catch any exception and report it in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using FentaTra.DataStructure;

namespace FentaTra.Forms
{
    public partial class ctlDslConfiguration : UserControl, INotifyPropertyChanged
    {
       
        /// <summary>
        /// Raised by cb_BondedMode_SelectedIndexChanged with the new bonded-mode index; nothing is
        /// raised while no handler is subscribed.
        /// </summary>
        public event ComboIndexChangedEventHandler OnComboIndexChangedEvent;
        private xDslConfig _xDslconfig;
        /// <summary>
        /// Holds an xDslConfig kept apart from config; the load and copy methods in this class work
        /// on config and profile, not on this value.
        /// </summary>
        public xDslConfig xDslConfigs
        {
            get { return _xDslconfig; }
            set
            {
                _xDslconfig = value;
                RaisePropertyChangedEvent("xDslConfigs");
            }
        }
        /// <summary>
        /// Profile whose VDSL and ADSL flags drive the two check lists; it is set by SetData or
        /// through xDslprofile.
        /// </summary>
        private DslProfileConfig profile;
        public DslProfileConfig xDslprofile
        {
            get { return profile; }
            set
            {
                profile = value;
                RaisePropertyChangedEvent("xDslprofile");
            }
        }
        /// <summary>
        /// Reads and writes the Vdsl flags of the stored profile, so a profile must be set first;
        /// the notification names this property, not xDslprofile.
        /// </summary>
        public VdslProfile ProfileVdsl
        {
            get { return profile.Vdsl; }
            set
            {
                profile.Vdsl = value;
                RaisePropertyChangedEvent("ProfileVdsl");
            }
        }
        public AdslModulation ProfileAdsl
        {
            get { return profile.Adsl; }
            set
            {
                profile.Adsl = value;
                RaisePropertyChangedEvent("ProfileAdsl");
            }
        }
        /// <summary>
        /// Connection configuration that InitForm loads and that the SelectedIndexChanged handlers
        /// update in place as termination, WAN mode, IPoE mode or multiplexing change.
        /// </summary>
        private DslConfig config;
        public DslConfig xDslConfig
        {
            get { return config; }
            set
            {
                config = value;
                RaisePropertyChangedEvent("xDslConfig");
            }
        }
        public DslAtmConfig xDslAtmConfig
        {
            get { return config.AtmConfig; }
            set
            {
                config.AtmConfig = value;
                RaisePropertyChangedEvent("xDslAtmConfig");
            }
        }
        /// <summary>
        /// Setting the type only changes config.Type and notifies; the check lists are rebuilt only
        /// when SetAutoMode is called.
        /// </summary>
        public DslType xDslType
        {
            get { return config.Type; }
            set
            {
                config.Type = value;
                RaisePropertyChangedEvent("xDslType");
            }
        }
        /// <summary>
        /// Last bonded-mode index copied in cb_BondedMode_SelectedIndexChanged; it is only updated
        /// while OnComboIndexChangedEvent has a subscriber.
        /// </summary>
        private int indexfromBondedMode;

       
        /// <summary>
        /// Goes straight to cb_BondedMode rather than indexfromBondedMode; setting a different
        /// index fires the combo's change handler, and an index outside -1..1 is rejected by the
        /// ComboBox with an exception.
        /// </summary>
        public int IndexFromBondedMode
        {
            get { return cb_BondedMode.SelectedIndex; }
            set
            {
                cb_BondedMode.SelectedIndex = value;          
            }
        }

        private DslType DslType = DslType.ADSL;
        public ctlDslConfiguration()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized label texts replace the fixed
            // designer texts.
            InitializeStrings();
            // Routes every value change, typed or set in code, through the same 0..7 check as the
            // mouse release; the handler never reads the null MouseEventArgs passed here.
            vlanPriorityValue.ValueChanged += (s, args) => vlanPriorityValue_MouseUp(s, null);
        }
        private void InitializeStrings()
        {
            // Only the labels listed here are localized; the VPI, VCI, Http, Ftp and Bonded Mode
            // labels, the Standard label and the PPP, IPoE and VLAN group titles keep their
            // designer text.
            lblProfile.Text = StringManager.GetString("IDS_DSL_PROFILE");
            lblTermination.Text = StringManager.GetStringWithColon("IDS_DSL_TERMINATION");
            atmGroupBox.Text = StringManager.GetString("IDS_DSL_ATM_TERMINATION");
            lblMultiplexing.Text = StringManager.GetStringWithColon("IDS_DSL_MULTIPLEXING");
            lblWanMode.Text = StringManager.GetStringWithColon("IDS_DSL_WAN_MODE");
            // lblIPoESubnetMask is set again below with a colon, and that later text is the one
            // shown.
            lblIPoESubnetMask.Text = StringManager.GetString("IDS_DSL_SUBNET_MASK");
            addresses.Text = StringManager.GetString("IDS_DSL_ADDRESSES");
            lblPing.Text = StringManager.GetStringWithColon("IDS_DSL_PING");
            lblTrace.Text = StringManager.GetStringWithColon("IDS_DSL_TRACE");
            lblAuth.Text = StringManager.GetStringWithColon("IDS_DSL_AUTHENTICATION");
            lblUsername.Text = StringManager.GetStringWithColon("IDS_DSL_USERNAME");
            lblPassword.Text = StringManager.GetStringWithColon("IDS_DSL_PASSWORD");
            lblIpoeMode.Text = StringManager.GetStringWithColon("IDS_DSL_MODE");
            lblIPoEIpAddress.Text = StringManager.GetStringWithColon("IDS_DSL_IP_ADDRESS");
            lblIPoESubnetMask.Text = StringManager.GetStringWithColon("IDS_DSL_SUBNET_MASK");
            lblVlanEnabled.Text = StringManager.GetStringWithColon("IDS_DSL_VLAN_ENABLED");
            lblVlanID.Text = StringManager.GetStringWithColon("IDS_DSL_VLAN_ID");            
            lblVlanPriority.Text = StringManager.GetStringWithColon("IDS_DSL_VLAN_PRIORITY");
        }
        

        // set data
        public void SetData(DslProfileConfig profile, DslConfig config)
        {
            // set var
            this.profile = profile;
            // Stores the references only; nothing on screen changes until InitForm runs, and
            // InitForm reads both objects, so SetData has to come first.
            this.config = config;
        }

        public void InitForm()
        {
            InitializeProfile();            
            InitializeConfig();
        }

        private void InitializeProfile()
        {
            try
            {
            // Picks which check lists are shown from the connection type; a failure here is
            // reported, and InitForm still goes on to the configuration step.
            SetAutoMode(this.config.Type);
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message + "ctldslConfiguration");
            }
        }
        // control init
        private void InitializeConfig()
        {
            // Everything runs in one try block, so the first failing assignment, for example a
            // VLAN ID above 10000 or an authentication value with no matching item, skips every
            // field after it and only a message box reports it.
            try
            {
                // Any termination other than PTM selects the ATM item at index 1. A changed index
                // fires termination_SelectedIndexChanged, which writes the same value back to
                // config.
                if (this.config.Termination == DslTermination.PTM)
                {
                    termination.SelectedIndex = 0;
                }
                else
                {
                    termination.SelectedIndex = 1;
                }
                // Set here as well because the change handler runs only when the index actually
                // changes.
                atmGroupBox.Visible = this.config.Termination == DslTermination.ATM;
                // vpiValue has a designer maximum of 1000; a stored value outside the range throws
                // and is reported by the catch below. vciValue's maximum is raised to fit the stored value.
                vpiValue.Value = this.config.AtmConfig.Vpi;
                vciValue.Maximum = Math.Max(vciValue.Maximum, this.config.AtmConfig.Vci);
                vciValue.Value = this.config.AtmConfig.Vci;
                // Any multiplexing other than VcMux selects LLC; the change handler casts the
                // index back to AtmMultiplexing, so the item order VCMUX, LLC has to match that
                // enum's numeric values.
                if (this.config.AtmConfig.Mulitplexing == AtmMultiplexing.VcMux)
                {
                    multiplexing.SelectedIndex = 0;
                }
                else
                {
                    multiplexing.SelectedIndex = 1;
                }

                // Index order matches the wanMode items PPPoA, PPPoE, Bridge, IPoE, and any other
                // WanMode falls to IPoE. A changed index fires wanMode_SelectedIndexChanged, which
                // sets group visibility and z-order.
                if (this.config.WanMode == WanMode.PPPoA)
                {
                    wanMode.SelectedIndex = 0;
                }
                else if (this.config.WanMode == WanMode.PPPoE)
                {
                    wanMode.SelectedIndex = 1;
                }
                else if (this.config.WanMode == WanMode.Bridge)
                {
                    wanMode.SelectedIndex = 2;
                }
                else
                {
                    wanMode.SelectedIndex = 3;
                }

                // ipoe
                ipoeMode.Items.Clear();
                // Replaces the three designer items with two localized ones, so index 0 is DHCP
                // client, 1 is static IP and no selection (-1) stands for None; the other ipoe
                // code in this class assumes this two-item layout.
                ipoeMode.Items.AddRange(new object[]{
                                                      StringManager.GetString("IDS_DSL_DHCP_CLIENT"),
                                                      StringManager.GetString("IDS_DSL_STATIC_IP")			                                                  
			                                                  });
                ipoeGroupBox.Visible = this.config.WanMode == WanMode.IPoE;
                if (this.config.IPoEConfig.Mode == IPoEMode.None)
                {
                    ipoeMode.SelectedIndex = -1;
                }
                else if (this.config.IPoEConfig.Mode == IPoEMode.DhcpClient)
                {
                    ipoeMode.SelectedIndex = 0;
                }
                else
                {
                    ipoeMode.SelectedIndex = 1;
                }
                // The index is then set again from the mode's numeric value less one, and this
                // assignment decides the final selection; a result below -1 or past the last item
                // throws and ends loading through the catch.
                ipoeMode.SelectedIndex = (int)this.config.IPoEConfig.Mode - 1;
                // The stored strings are shown as they are; CopyFormTo later turns the control's
                // blank text back into an empty string.
                ipoeIpAddress.Text = this.config.IPoEConfig.IpAddress;
                ipoeSubnetMask.Text = this.config.IPoEConfig.NetMask;

                // ppp
                pppGroupBox.Visible = this.config.WanMode == WanMode.PPPoA || this.config.WanMode == WanMode.PPPoE;
                // The enum's numeric value is used as the item index, so Authentication has to
                // follow the item order Auto, Chap, Pap, MsChap; a value of 4 or more throws.
                pppAuth.SelectedIndex = (int)this.config.PPPConfig.Authentication;
                pppUsername.Text = this.config.PPPConfig.Username;
                pppPassword.Text = this.config.PPPConfig.Password;
                //vlan
                vlanGroupBox.Visible = this.config.WanMode == WanMode.PPPoE || this.config.WanMode == WanMode.IPoE;
                //vlan
                vlanEnabled.SelectedIndex = config.VlanConfig.Enabled ? 0 : 1;
                // vlanIdValue allows 0..10000 and vlanPriorityValue 0..100, NumericUpDown's
                // default, so larger stored values throw; a stored priority of 8..100 is accepted
                // and then reset to 0 with a range message by the ValueChanged hook.
                vlanIdValue.Value = this.config.VlanConfig.Id;
                vlanPriorityValue.Value = this.config.VlanConfig.Priority;

                // adresses
                ping.Text = config.PingAddress;
                // The address texts are copied as stored; MaxLength caps only typing (50
                // characters, 100 for ftp), not text assigned in code.
                trace.Text = config.TraceAddress;
                http.Text = config.HttpUrl;
                ftp.Text = config.FtpUrl;
            }
            catch (Exception a)
            {
                // Shows the exception text with the control name appended; the form stays partly
                // filled up to the failing step.
                MessageBox.Show(a.Message + "ctldslConfiguration");
            }
        }
        
       /// <summary>
       /// Rebuilds the VDSL profile list and the ADSL modulation list for the given type and ticks
       /// each item whose flag FlagsHelper.IsSet finds in profile. AUTO shows both lists, ADSL only
       /// the modulation list and VDSL only the profile list; any other type leaves the lists and
       /// their visibility as they were.
       /// </summary>
       public void SetAutoMode(DslType type)
       {
           if (type == DslType.AUTO)
           {
               // Both lists are cleared before refilling, so repeated calls do not append a second
               // set of items.
               profileList.Items.Clear();
               xAdslAutoCheckListBox.Items.Clear();

               profileList.Visible = true;
               xAdslAutoCheckListBox.Visible = true;

               // The item order here fixes the index used by SetItemChecked below and by the
               // switch in CopyFormTo; all three have to change together.
               profileList.Items.AddRange(new object[]{
						EnumDescription.GetDescription(VdslProfile.Profile8a),
		                EnumDescription.GetDescription(VdslProfile.Profile8b),
		                EnumDescription.GetDescription(VdslProfile.Profile8c),
		                EnumDescription.GetDescription(VdslProfile.Profile8d),
		                EnumDescription.GetDescription(VdslProfile.Profile12a),
		                EnumDescription.GetDescription(VdslProfile.Profile12b),
		                EnumDescription.GetDescription(VdslProfile.Profile17a)
                                         });
               profileList.SetItemChecked(0, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8a));
               profileList.SetItemChecked(1, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8b));
               profileList.SetItemChecked(2, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8c));
               profileList.SetItemChecked(3, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8d));
               profileList.SetItemChecked(4, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile12a));
               profileList.SetItemChecked(5, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile12b));
               profileList.SetItemChecked(6, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile17a));


               // Same ordering rule as the profile list: indices 0..5 line up with the modulation
               // switch in CopyFormTo.
               xAdslAutoCheckListBox.Items.AddRange(new object[]{
						EnumDescription.GetDescription(AdslModulation.ModulationGDMT),
		                EnumDescription.GetDescription(AdslModulation.ModulationGLite),
		                EnumDescription.GetDescription(AdslModulation.ModulationT1413),
		                EnumDescription.GetDescription(AdslModulation.ModulationADSL2),
		                EnumDescription.GetDescription(AdslModulation.ModulationADSL2Plus),
		                EnumDescription.GetDescription(AdslModulation.ModulationAnnexM)
                                                             });
               xAdslAutoCheckListBox.SetItemChecked(0, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationGDMT));
               xAdslAutoCheckListBox.SetItemChecked(1, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationGLite));
               xAdslAutoCheckListBox.SetItemChecked(2, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationT1413));
               xAdslAutoCheckListBox.SetItemChecked(3, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationADSL2));
               xAdslAutoCheckListBox.SetItemChecked(4, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationADSL2Plus));
               xAdslAutoCheckListBox.SetItemChecked(5, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationAnnexM));
           }
           else if (type == DslType.ADSL)
           {
               // The VDSL list is hidden but keeps whatever items it had; CopyFormTo skips it
               // because it is not visible.
               xAdslAutoCheckListBox.Items.Clear();

               profileList.Visible = false;
               xAdslAutoCheckListBox.Visible = true;

               xAdslAutoCheckListBox.Items.AddRange(new object[]{
						EnumDescription.GetDescription(AdslModulation.ModulationGDMT),
		                EnumDescription.GetDescription(AdslModulation.ModulationGLite),
		                EnumDescription.GetDescription(AdslModulation.ModulationT1413),
		                EnumDescription.GetDescription(AdslModulation.ModulationADSL2),
		                EnumDescription.GetDescription(AdslModulation.ModulationADSL2Plus),
		                EnumDescription.GetDescription(AdslModulation.ModulationAnnexM)
                                                             });
               xAdslAutoCheckListBox.SetItemChecked(0, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationGDMT));
               xAdslAutoCheckListBox.SetItemChecked(1, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationGLite));
               xAdslAutoCheckListBox.SetItemChecked(2, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationT1413));
               xAdslAutoCheckListBox.SetItemChecked(3, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationADSL2));
               xAdslAutoCheckListBox.SetItemChecked(4, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationADSL2Plus));
               xAdslAutoCheckListBox.SetItemChecked(5, FlagsHelper.IsSet(profile.Adsl, AdslModulation.ModulationAnnexM));
           }
           else if (type == DslType.VDSL)
           {
               // The ADSL list is hidden but not cleared, and CopyFormTo skips it for the same
               // reason.
               profileList.Items.Clear();

               profileList.Visible = true;
               xAdslAutoCheckListBox.Visible = false;
               profileList.Items.AddRange(new object[]{
						EnumDescription.GetDescription(VdslProfile.Profile8a),
		                EnumDescription.GetDescription(VdslProfile.Profile8b),
		                EnumDescription.GetDescription(VdslProfile.Profile8c),
		                EnumDescription.GetDescription(VdslProfile.Profile8d),
		                EnumDescription.GetDescription(VdslProfile.Profile12a),
		                EnumDescription.GetDescription(VdslProfile.Profile12b),
		                EnumDescription.GetDescription(VdslProfile.Profile17a)
                                         });
               profileList.SetItemChecked(0, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8a));
               profileList.SetItemChecked(1, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8b));
               profileList.SetItemChecked(2, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8c));
               profileList.SetItemChecked(3, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile8d));
               profileList.SetItemChecked(4, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile12a));
               profileList.SetItemChecked(5, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile12b));
               profileList.SetItemChecked(6, FlagsHelper.IsSet(profile.Vdsl, VdslProfile.Profile17a));
           }
        }

        // copy function
        public void CopyFormTo(ref DslProfileConfig profile, ref DslConfig config)
        {
            // Copies the profile flags first and then the connection settings; each overload has
            // its own try block, so a failure in one does not stop the other.
            CopyFormTo(ref profile);
            CopyFormTo(ref config);
        }

        public void CopyFormTo(ref DslProfileConfig profile)
        {
            try
            {
                // Visible is false while this control or any parent is hidden, so calling this on
                // a hidden form leaves profile.Vdsl and profile.Adsl untouched.
                if (profileList.Visible)
                {
                    // Starts from ProfileNone and merges one flag per checked index; with indices
                    // 0 and 4 checked the result carries Profile8a and Profile12a. Profiles left
                    // unchecked are cleared rather than kept from the old value.
                    VdslProfile t = VdslProfile.ProfileNone;
                    CheckedListBox.CheckedIndexCollection indexs = profileList.CheckedIndices;
                    foreach (int index in indexs)
                    {
                        VdslProfile p = VdslProfile.ProfileNone;
                        switch (index)
                        {
                            case 0:
                                p = VdslProfile.Profile8a;
                                break;
                            case 1:
                                p = VdslProfile.Profile8b;
                                break;
                            case 2:
                                p = VdslProfile.Profile8c;
                                break;
                            case 3:
                                p = VdslProfile.Profile8d;
                                break;
                            case 4:
                                p = VdslProfile.Profile12a;
                                break;
                            case 5:
                                p = VdslProfile.Profile12b;
                                break;
                            case 6:
                                p = VdslProfile.Profile17a;
                                break;
                        }
                        FlagsHelper.Set(ref t, p);
                    }
                    profile.Vdsl = t;
                }
                {
                    // Checked independently of the VDSL list, so in AUTO mode both flag sets are
                    // written.
                    if (xAdslAutoCheckListBox.Visible)
                    {
                        // Built the same way: checked indices 0..5 map to GDMT, GLite, T1413,
                        // ADSL2, ADSL2+ and Annex M, and with nothing ticked the result stays
                        // ModulationNone.
                        AdslModulation m = AdslModulation.ModulationNone;
                        CheckedListBox.CheckedIndexCollection indexs = xAdslAutoCheckListBox.CheckedIndices;
                        foreach (int index in indexs)
                        {
                            AdslModulation p = AdslModulation.ModulationNone;
                            switch (index)
                            {
                                case 0:
                                    p = AdslModulation.ModulationGDMT;
                                    break;
                                case 1:
                                    p = AdslModulation.ModulationGLite;
                                    break;
                                case 2:
                                    p = AdslModulation.ModulationT1413;
                                    break;
                                case 3:
                                    p = AdslModulation.ModulationADSL2;
                                    break;
                                case 4:
                                    p = AdslModulation.ModulationADSL2Plus;
                                    break;
                                case 5:
                                    p = AdslModulation.ModulationAnnexM;
                                    break;
                            }
                            FlagsHelper.Set(ref m, p);
                        }
                        profile.Adsl = m;
                    }
                }
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message + "ctldslConfiguration");
            }
        }

        public void CopyFormTo(ref DslConfig config)
        {
            try
            {
                // Any index other than 0, including no selection, is written as ATM.
                if (termination.SelectedIndex == 0)
                {
                    config.Termination = DslTermination.PTM;
                }
                else
                {
                    config.Termination = DslTermination.ATM;
                }
                // The numeric boxes hold decimals; VPI is narrowed to ushort and VCI to uint, and
                // the boxes' default minimum of 0 keeps both casts from going negative.
                config.AtmConfig.Vpi = (ushort)vpiValue.Value;
                config.AtmConfig.Vci = (uint)vciValue.Value;
                if (multiplexing.SelectedIndex == 0)
                {
                    config.AtmConfig.Mulitplexing = AtmMultiplexing.VcMux;
                }
                else
                {
                    config.AtmConfig.Mulitplexing = AtmMultiplexing.Llc;
                }

                // Separate checks per index: when nothing is selected (-1), config.WanMode keeps
                // its previous value.
                if (wanMode.SelectedIndex == 0)
                    config.WanMode = WanMode.PPPoA;
                if (wanMode.SelectedIndex == 1)
                    config.WanMode = WanMode.PPPoE;
                if (wanMode.SelectedIndex == 2)
                    config.WanMode = WanMode.Bridge;
                if (wanMode.SelectedIndex == 3)
                    config.WanMode = WanMode.IPoE;

                // Index 0 means DHCP client; every other index, including -1, is stored as
                // StaticIp.
                if (ipoeMode.SelectedIndex == 0)
                {
                    config.IPoEConfig.Mode = IPoEMode.DhcpClient;
                }
                else
                {
                    config.IPoEConfig.Mode = IPoEMode.StaticIp;
                }
                // The IP control's blank text is "...", its designer value; that text is stored as
                // an empty string.
                config.IPoEConfig.IpAddress = ipoeIpAddress.Text == "..." ? "" : ipoeIpAddress.Text;
                config.IPoEConfig.NetMask = ipoeSubnetMask.Text == "..." ? "" : ipoeSubnetMask.Text;

                // The item index is cast straight to Authentication, the reverse of the load step.
                config.PPPConfig.Authentication = (Authentication)pppAuth.SelectedIndex;
                config.PPPConfig.Username = pppUsername.Text;
                config.PPPConfig.Password = pppPassword.Text;

                // Index 0 is Yes; No or no selection gives false.
                if (vlanEnabled.SelectedIndex == 0)
                {
                    config.VlanConfig.Enabled = true;
                }
                else
                {
                    config.VlanConfig.Enabled = false;
                }
                config.VlanConfig.Id = (int)vlanIdValue.Value;
                config.VlanConfig.Priority = (int)vlanPriorityValue.Value;

                // The address texts are copied as typed.
                config.PingAddress = ping.Text;
                config.TraceAddress = trace.Text;
                config.HttpUrl = http.Text;
                config.FtpUrl = ftp.Text;
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message + "ctldslConfiguration");
            }
        }

        /// <summary>
        /// Reloads every field from the given config without rebuilding the ipoe items or the check
        /// lists, so it assumes the two-item ipoe list that InitializeConfig builds. Index changes
        /// fire the same handlers as during loading, and those handlers write into the stored
        /// config field, not into this argument.
        /// </summary>
        public void SetFormToConfig(DslConfig config)
        {
            try
            {
                if (config.Termination == DslTermination.PTM)
                {
                    termination.SelectedIndex = 0;
                }
                else
                {
                    termination.SelectedIndex = 1;
                }                
                vpiValue.Value = config.AtmConfig.Vpi;
                // Math.Max only ever raises the VCI limit, so a limit raised by an earlier large
                // value stays in place for later loads.
                vciValue.Maximum = Math.Max(vciValue.Maximum, config.AtmConfig.Vci);
                vciValue.Value = config.AtmConfig.Vci;

                if (config.AtmConfig.Mulitplexing == AtmMultiplexing.VcMux)
                {
                    multiplexing.SelectedIndex = 0;
                }
                else
                {
                    multiplexing.SelectedIndex = 1;
                }

                if (config.WanMode == WanMode.PPPoA)
                {
                    wanMode.SelectedIndex = 0;
                }
                else if (config.WanMode == WanMode.PPPoE)
                {
                    wanMode.SelectedIndex = 1;
                }
                else if (config.WanMode == WanMode.Bridge)
                {
                    wanMode.SelectedIndex = 2;
                }
                else
                {
                    wanMode.SelectedIndex = 3;
                }

                // The mode is mapped explicitly here: StaticIp to 1, DhcpClient to 0 and anything
                // else to no selection.
                if (config.IPoEConfig.Mode == IPoEMode.StaticIp)
                {
                    ipoeMode.SelectedIndex = 1;
                }
                else if (config.IPoEConfig.Mode == IPoEMode.DhcpClient)
                {
                    ipoeMode.SelectedIndex = 0;
                }
                else
                {
                    ipoeMode.SelectedIndex = -1;
                }
                // A null or empty address clears the control instead of passing null.
                if (!String.IsNullOrEmpty(config.IPoEConfig.IpAddress))
                {
                    ipoeIpAddress.Text = config.IPoEConfig.IpAddress;
                }
                else
                {
                    ipoeIpAddress.Text = string.Empty;
                }
                // A stored "..." mask is shown as blank.
                ipoeSubnetMask.Text = config.IPoEConfig.NetMask == "..." ? "" : config.IPoEConfig.NetMask;

                // Same index rule as in InitializeConfig; an out-of-range value throws and skips
                // the VLAN and address fields.
                pppAuth.SelectedIndex = (int)config.PPPConfig.Authentication;
                pppUsername.Text = config.PPPConfig.Username;
                pppPassword.Text = config.PPPConfig.Password;

                if (config.VlanConfig.Enabled)
                {
                    vlanEnabled.SelectedIndex = 0;
                }
                else
                {
                    vlanEnabled.SelectedIndex = 1;
                }

                // Range rules match InitializeConfig: an ID above 10000 throws, and a priority of
                // 8..100 is reset to 0 with a message.
                vlanIdValue.Value = config.VlanConfig.Id;
                vlanPriorityValue.Value = config.VlanConfig.Priority;

                ping.Text = config.PingAddress;
                trace.Text = config.TraceAddress;
                http.Text = config.HttpUrl;
                ftp.Text = config.FtpUrl;
            }
            catch (Exception a)
            {
                MessageBox.Show(a.Message + "ctldslConfiguration");
            }
        }

        #region Event & Fcuntion

        // event & function
        private void termination_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the choice into the stored config at once and shows the ATM group only for
            // ATM; index -1 also takes the ATM branch.
            if (termination.SelectedIndex == 0)
            {
                config.Termination = DslTermination.PTM;
            }
            else
            {
                config.Termination = DslTermination.ATM;
            }
            atmGroupBox.Visible = config.Termination == DslTermination.ATM;
        }

        private void wanMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps config.WanMode in step with the combo, with -1 also ending in the IPoE branch.
            // Example: PPPoE (index 1) shows the PPP and VLAN groups and hides IPoE, while Bridge
            // (index 2) hides all three.
            if (wanMode.SelectedIndex == 0)
            {
                config.WanMode = WanMode.PPPoA;
            }
            else if (wanMode.SelectedIndex == 1)
            {
                config.WanMode = WanMode.PPPoE;
            }
            else if (wanMode.SelectedIndex == 2)
            {
                config.WanMode = WanMode.Bridge;
            }
            else
            {
                config.WanMode = WanMode.IPoE;
            }
            ipoeGroupBox.Visible = config.WanMode == WanMode.IPoE;
            pppGroupBox.Visible = config.WanMode == WanMode.PPPoA || config.WanMode == WanMode.PPPoE;
            vlanGroupBox.Visible = config.WanMode == WanMode.PPPoE || config.WanMode == WanMode.IPoE;

            // The PPP and IPoE groups sit at almost the same place in panel2, so the visible one
            // is raised above the other; VLAN is raised last in every case.
            if (ipoeGroupBox.Visible)
                ipoeGroupBox.BringToFront();
            else if (pppGroupBox.Visible)
                pppGroupBox.BringToFront();

            vlanGroupBox.BringToFront();
        }

         private void bridgeMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ipoeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the two-item ipoe list: 0 is DHCP client, 1 static IP, -1 None, and only static
            // IP shows the address and mask fields. SelectionChangeCommitted repeats this logic
            // for selections made by the user.
            ComboBox cb = (ComboBox)sender;
            int command = (int)cb.SelectedIndex;
            bool detailsVisible=false;
            if (command == 0)
            {
                config.IPoEConfig.Mode = IPoEMode.DhcpClient;
                detailsVisible = false;
            }
            else if (ipoeMode.SelectedIndex == 1)
            {
                config.IPoEConfig.Mode = IPoEMode.StaticIp;
                detailsVisible = true;
            }
            else
            {
                config.IPoEConfig.Mode = IPoEMode.None;
                detailsVisible = false;
            }
            lblIPoEIpAddress.Visible = detailsVisible;
            ipoeIpAddress.Visible = detailsVisible;
            lblIPoESubnetMask.Visible = detailsVisible;
            ipoeSubnetMask.Visible = detailsVisible;
        }
         private void vlanEnabled_SelectedIndexChanged(object sender, EventArgs e)
         {
             // Invoke runs SetVlanView synchronously on the thread that owns the control's handle
             // before this handler returns.
             this.Invoke(new MethodInvoker(SetVlanView));
            
         }
         
           private void SetVlanView()
           {
               bool detailsVisible = false;
               try
               {                   
                   // The ID and priority boxes are shown only while Yes (index 0) is selected; No
                   // or no selection hides them.
                   detailsVisible = (vlanEnabled.SelectedIndex == 0);
                   lblVlanID.Visible = detailsVisible;
                   vlanIdValue.Visible = detailsVisible;
                   lblVlanPriority.Visible = detailsVisible;
                   vlanPriorityValue.Visible = detailsVisible;
               }

               catch (StackOverflowException)
               {
                   MessageBox.Show("Error in VLan Data");
               }
               catch (Exception)
               {
                   MessageBox.Show("Error in  SetVlanView");
               }
           }

           private void ctlDslConfiguration_VisibleChanged(object sender, EventArgs e)
              {
                  // Labels are reloaded from StringManager each time the control becomes visible;
                  // hiding it does nothing.
                  if (this.Visible)
                  {
                      InitializeStrings();
                  }
          }
         

        private void vlanPriorityValue_MouseUp(object sender, MouseEventArgs e)
        {
            // The designer sets no maximum here, so the 0..7 priority range is checked when the
            // mouse is released and when the value changes; out-of-range values reset to 0.
            if (vlanPriorityValue.Value > 7)
            {
                MessageBox.Show("Value Range : 0 - 7"); 
                // Resetting to 0 raises ValueChanged again, which passes the check and ends there.
                vlanPriorityValue.Value = 0;
            }
        }

        #endregion

        private void cb_BondedMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is forwarded only when a handler is subscribed; indexfromBondedMode is
            // updated in the same branch, so without a subscriber it keeps its old value.
            if (OnComboIndexChangedEvent != null)
            {
                OnComboIndexChangedEvent((int)cb_BondedMode.SelectedIndex);
                indexfromBondedMode = cb_BondedMode.SelectedIndex;               
            }
        }
     

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every property setter, which notify on each assignment even when the value is
        /// unchanged.
        /// </summary>
        protected void RaisePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                var eventArgs = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, eventArgs);
            }
        } 
        private void termination_SelectionChangeCommitted(object sender, EventArgs e)
        {
            
        
        }

        private void multiplexing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Casts the index straight to the enum, while CopyFormTo maps 0 to VcMux and anything
            // else to Llc; both rely on the item order VCMUX, LLC.
            config.AtmConfig.Mulitplexing = (AtmMultiplexing)multiplexing.SelectedIndex;
        }

        private void ipoeMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Repeats the SelectedIndexChanged logic for user selections, so both handlers leave
            // the same mode and field visibility.
            ComboBox cb = (ComboBox)sender;
            int command = (int)cb.SelectedIndex;
            bool detailsVisible = false;
            if (command == 0)
            {
                config.IPoEConfig.Mode = IPoEMode.DhcpClient;
                detailsVisible = false;
            }
            else if (ipoeMode.SelectedIndex == 1)
            {
                config.IPoEConfig.Mode = IPoEMode.StaticIp;
                detailsVisible = true;
            }
            else
            {
                config.IPoEConfig.Mode = IPoEMode.None;
                detailsVisible = false;
            }
            lblIPoEIpAddress.Visible = detailsVisible;
            ipoeIpAddress.Visible = detailsVisible;
            lblIPoESubnetMask.Visible = detailsVisible;
            ipoeSubnetMask.Visible = detailsVisible;
        }
           
    }
}
