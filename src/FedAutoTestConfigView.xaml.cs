/*
 * Edits a test configuration loaded from a file. ProcessView builds a FedAutoTestConfigModelView
 * for the path, sets the checkboxes from its inclusion flags, takes the repository's Entity as the
 * working record _activeRecord and binds the model view as DataContext. Checkbox handlers set
 * inclusion flags on _activeRecord only, and CheckBoxStatus copies those flags into the model
 * view's ActiveRecord before either save path runs. DataGrid edit-ending handlers validate the
 * typed limit for each row, store it in _activeRecord and copy the edited section into
 * ActiveRecord. Some rows are edited through overlay combo boxes shown on begin-edit, and MainGrid
 * can be printed or saved as a bitmap.
 */
using Microsoft.Win32;
using FentaTra.Fed;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;


using Font = System.Windows.Media.Typeface;
using MessageBox = System.Windows.MessageBox;


using VisualPrint;
using Color = System.Windows.Media.Color;
using Rectangle = System.Windows.Shapes.Rectangle;

    /// <summary>
    /// Interaction logic for FedAutoTestConfigView.xaml
    /// </summary>
namespace FentaTra
{
    public partial class FedAutoTestConfigView : UserControl, INotifyPropertyChanged, IUpdate 
    {
        private static String value = String.Empty;
        /// <summary>
        /// Set in ProcessView to the same instance as m_ModelView. Almost every handler reads the
        /// model view through this field, so those handlers need ProcessView to have run first.
        /// </summary>
        private FedAutoTestConfigModelView mp_ModelView;

        /// <summary>
        /// Holds the model view that CreateModelView returns in ProcessView. Only ProcessView and
        /// the last line of CheckBoxStatus use this name, and after ProcessView it refers to the
        /// same object as mp_ModelView.
        /// </summary>
        private FedAutoTestConfigModelView m_ModelView;

        /// <summary>
        /// Built in ProcessView from the file name and the model view; its Entity becomes the
        /// working record.
        /// </summary>
        private FedAutoTestConfigRepository _repository;
        /// <summary>
        /// Working record that the checkbox, grid and combo box handlers write into. The
        /// constructor gives it a fresh FedAutoTestConfigActive, and ProcessView replaces it with
        /// the repository's Entity, so anything written before that replacement stays in an object
        /// that is then dropped.
        /// </summary>
        private	FedAutoTestConfigActive		_activeRecord;

        /// <summary>
        /// Display position of the limit column that the CellEditEnding handlers compare
        /// e.Column.DisplayIndex against. DisplayIndex follows the column's on-screen position, so
        /// reordering the grid's columns changes which column matches.
        /// </summary>
        private const int IndexOfMaxValue = 5;
        /// <summary>
        /// Display position that the PI and impulse-noise BeginningEdit handlers compare against to
        /// decide whether to show an overlay combo box. It is a separate value from
        /// IndexOfMaxValue.
        /// </summary>
        private const int MaxValueIndex = 4;

        /// <summary>
        /// Holds the last integer accepted by the ranged ValidateIntString overload; each set
        /// raises PropertyChanged for "IntValue".
        /// </summary>
        internal int    IntValue
        {
            get
            {
                return intvalue;
            }
            set
            {
                intvalue = value;
                RaisePropertyChangedEvent("IntValue");
            }
        }

        /// <summary>
        /// Float counterpart of IntValue. Setting the property raises PropertyChanged, but the
        /// validators and VoltageDataGrid_PrepairCellEdit write the backing field floatValue
        /// directly, so their writes raise no event.
        /// </summary>
        internal float FloatValue
        {
            get { return floatValue; }
            set { floatValue = value; RaisePropertyChangedEvent("FloatValue"); ; }
        }

        /// <summary>
        /// Starts at Int32.MaxValue, so IntValue reads that value until a ranged integer validation
        /// succeeds.
        /// </summary>
        private int intvalue = Int32.MaxValue;

        /// <summary>
        /// Backing field for FileName. ProcessView writes it directly, so loading a file raises no
        /// FileName change, while a save through Button_Click goes through the property and does
        /// raise one.
        /// </summary>
        private string _fileName;

        private float floatValue;

        /// <summary>
        /// Path of the configuration last loaded, or last chosen in the save dialog; each set
        /// raises PropertyChanged.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;

            }
            set
            {
                _fileName = value;
                RaisePropertyChangedEvent("FileName");
            }
        }

        /// <summary>
        /// Fills the selector combo boxes after InitializeComponent, because the named controls
        /// exist only once the XAML has been loaded.
        /// </summary>
        public FedAutoTestConfigView()
        {
            InitializeComponent();
            _activeRecord = new FedAutoTestConfigActive();
            // The three filter selectors share one array holding every FilterTypeTag value.
            NoiseFilterComboBox.ItemsSource = PiFilterComboBox.ItemsSource = ImpulseNoiseFilterComboBox.ItemsSource = Enum.GetValues(typeof(FilterTypeTag));
            // The three termination selectors share one list of every FedTerminationMode value
            // except INVALIDVAL, so that value cannot be picked from them.
            NoiseTerminalComboBox.ItemsSource = PiTerminalComboBox.ItemsSource = ImpulseNoiseTermModeComboBox.ItemsSource = Enum.GetValues(typeof(FedTerminationMode)).Cast<FedTerminationMode>().Where(m => m != FedTerminationMode.INVALIDVAL).ToList();
            // The blanking-time selector lists all ImpBlankingTime values.
            ImpulseNoiseBlankingTimeComboBox.ItemsSource = Enum.GetValues(typeof(ImpBlankingTime));
        }

        /// <summary>
        /// Returns null for a null or empty path instead of building a model view; otherwise it
        /// builds a model view from the path.
        /// </summary>
        public FedAutoTestConfigModelView CreateModelView( string filePath )
        {
            if (String.IsNullOrEmpty(filePath))
            {
                return null;
            }
                return new FedAutoTestConfigModelView(filePath);
        }

        #region INotifyPropertyChange
        /// <summary>
        /// Raised by the IntValue, FloatValue and FileName setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise it calls every subscriber with this
        /// control as the sender.
        /// </summary>
        protected void RaisePropertyChangedEvent(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChangedEventArgs v = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, v);
            }

        }
        #endregion

        #region Implement IUpdate interface
        /// <summary>
        /// Loads a file into the view. The path must be non-empty, because for an empty path
        /// CreateModelView returns null and the next lines read properties of that result. The
        /// order matters: the checkboxes are set from the model view, then the repository is built
        /// and its Entity replaces _activeRecord, and DataContext is set last so that bindings
        /// attach to the loaded model view.
        /// </summary>
        public void ProcessView(string fileName)
        {
            // Writes the backing field rather than FileName, so no PropertyChanged is raised here.
            this._fileName = fileName;
            m_ModelView = CreateModelView(fileName);
            // Setting IsChecked raises Checked or Unchecked when the value changes. Any handler
            // attached to these boxes therefore runs now and writes into the _activeRecord current
            // at this point, which is replaced below.
            VoltCheckbox.IsChecked = m_ModelView.IsVoltageIncluded;
            ResCheckbox.IsChecked = m_ModelView.IsResIncluded;
            LenCheckbox.IsChecked = m_ModelView.IsLenIncluded;
            CapBalCheckbox.IsChecked = m_ModelView.IsCapBalIncluded;
            LongBalCheckbox.IsChecked = m_ModelView.IsLongBalIncluded; 
            LossCheckbox.IsChecked = m_ModelView.IsLossIncluded; 
            NoiseCheckbox.IsChecked = m_ModelView.IsNoiseIncluded; 
            piCheckbox.IsChecked = m_ModelView.IsPiIncluded; 
            NoiseBalCheckbox.IsChecked = m_ModelView.IsNoiseBalIncluded;
            LCCheckbox.IsChecked = m_ModelView.IsLCIncluded;
            LoopResCheckbox.IsChecked = m_ModelView.IsLoopResIncluded;
            ResBalCheckbox.IsChecked = m_ModelView.IsResBalIncluded;
            WLossCheckbox.IsChecked = m_ModelView.IsWLossIncluded;
            ImpulseNoiseCheckbox.IsChecked = m_ModelView.IsImpulseNoiseIncluded;
            // Both model view fields now refer to the same object.
            mp_ModelView = m_ModelView;
            // The repository receives the same model view instance that this control keeps.
            _repository = new FedAutoTestConfigRepository(fileName, mp_ModelView);
            // From here on, every handler edits the repository's Entity.
            _activeRecord = _repository.Entity;
            // Set last so that bindings resolve against the fully loaded model view.
            DataContext = mp_ModelView;
        }

        public void Update()
        {
        }
        #endregion
      
        /// <summary>
        /// Opens a VisualPrintDialog over MainGrid, the same as Print_Click and ToPrint.
        /// </summary>
        internal void PrintFedRecord(ref  System.Windows.Forms.PrintDialog printRecord)
        {
            VisualPrintDialog visualPrintDialogue = new VisualPrintDialog(MainGrid);
            visualPrintDialogue.ShowDialog(); 
        }

        #region Voltage checkbox

        /// <summary>
        /// Checked and Unchecked share one handler, which reads the new IsChecked value instead of
        /// inferring it from the event.
        /// </summary>
        private void VoltCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            HandleVoltCheckBoxEvents(sender as CheckBox);
        }

        private void VoltCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleVoltCheckBoxEvents(sender as CheckBox);
        }

        /// <summary>
        /// One checkbox drives all three voltage sections: TR, TG and RG get the same Included
        /// value. The nullable IsChecked is cast to bool, so it must hold a value.
        /// </summary>
        private void HandleVoltCheckBoxEvents(CheckBox checkbox)
        {
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._RGVoltage.Included = Utility.ConvertBoolToInt(isChecked);
            _activeRecord._TGVoltage.Included = Utility.ConvertBoolToInt(isChecked);
            _activeRecord._TRVoltage.Included = Utility.ConvertBoolToInt(isChecked);
        }
         #endregion
        

        #region resistance checkbox

        /// <summary>
        /// Both events of the resistance box go to the same handler.
        /// </summary>
        private void ResCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleResistanceCheckbox(sender as CheckBox);
        }

        private void ResCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleResistanceCheckbox(sender as CheckBox);
        }

        /// <summary>
        /// Sets the resistance section's Included flag from the checkbox state, converted by
        /// Utility.ConvertBoolToInt into the integer form that the record stores.
        /// </summary>
        private void HandleResistanceCheckbox(CheckBox checkbox)
        {
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._Resistance.Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion
        
        
        #region Length check box

        private void LenCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleLenCheckbox(sender as CheckBox);
        }

        private void LenCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleLenCheckbox(sender as CheckBox);
        }

        private void HandleLenCheckbox(CheckBox checkbox)
        {
            // Returns when the sender was not a CheckBox, because the as cast in the event
            // handlers yields null in that case.
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._LengthTest.Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion
        
        #region CapBal checkbox
        private void CapBalCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleCapBalCheckbox(sender as CheckBox);
        }
       
        private void CapBalCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleCapBalCheckbox(sender as CheckBox);
        }
        
        /// <summary>
        /// The balance, loss, LC, LoopRes and wideband-loss sections name their flag _Included, the
        /// others Included or isIncluded. Each handler must use the name that its section type
        /// exposes.
        /// </summary>
        private void HandleCapBalCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._CapBalance._Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion
       
        #region Long Balance

        private void LongBalCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleLongBalCheckbox(sender as CheckBox);
        }

        private void LongBalCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleLongBalCheckbox(sender as CheckBox);
        }

        private void HandleLongBalCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._LongBalance._Included = Utility.ConvertBoolToInt(isChecked);
        }


        #endregion
        
        #region Loss 

        private void LossCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleLossCheckbox(sender as CheckBox);
        }

        private void LossCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleLossCheckbox(sender as CheckBox);
        }

        private void HandleLossCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            // The loss flag reaches the saved record only once CheckBoxStatus copies it into
            // ActiveRecord.
            _activeRecord._Loss._Included = Utility.ConvertBoolToInt(isChecked);
        }

        #endregion
        
        #region Noise

        private void NoiseCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleNoiseCheckbox(sender as CheckBox);
        }

        private void NoiseCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleNoiseCheckbox(sender as CheckBox);
        }

        private void HandleNoiseCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            // The noise and PI sections store their flag in a field named isIncluded.
            _activeRecord._Noise.isIncluded = Utility.ConvertBoolToInt(isChecked);
        }

        #endregion
       
        #region Pi Check box

        private void piCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandlePICheckbox(sender as CheckBox);
        }

        private void piCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandlePICheckbox(sender as CheckBox);
        }

        void HandlePICheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._PI.isIncluded = Utility.ConvertBoolToInt(isChecked);
        }

        #endregion
        
        #region Noise Balance

        private void NoiseBalCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleNoiseBalCheckbox(sender as CheckBox);
        }

        private void NoiseBalCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleNoiseBalCheckbox(sender as CheckBox);
        }

        /// <summary>
        /// Mirrors the other checkbox handlers for the noise balance section's Included flag.
        /// </summary>
        private void HandleNoiseBalCheckbox(CheckBox checkbox)
        {
            bool isChecked = (bool)checkbox.IsChecked;
            _activeRecord._NoiseBalance.Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion
        
        #region Load Coil checkbox

        private void LCCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleLoadCoilCheckbox(sender as CheckBox);
        }

        private void LCCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleLoadCoilCheckbox(sender as CheckBox);
        }

        private void HandleLoadCoilCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            // The LC flag, copied into ActiveRecord by CheckBoxStatus like the rest.
            _activeRecord._LC._Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion
        
        #region LoopRes checkbox

        private void LoopResCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleLoopResCheckbox(sender as CheckBox);
        }

        private void LoopResCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleLoopResCheckbox(sender as CheckBox);
        }

        private void HandleLoopResCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;
            _activeRecord._LoopRes._Included = Utility.ConvertBoolToInt(isChecked);
        }
         #endregion
            
        #region Res Balancecheckbox
        private void ResBalCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleResBalCheckbox(sender as CheckBox);
        }

        private void ResBalCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleResBalCheckbox(sender as CheckBox);
        }

        private void HandleResBalCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
           bool isChecked = (bool)checkbox.IsChecked;
           _activeRecord._ResBalance.Included = Utility.ConvertBoolToInt(isChecked); 
        }
        #endregion
        
        #region Wideband Loss checkbox
        private void WbLossCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleWbLossCheckbox(sender as CheckBox);
        }

        private void WbLossCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleWbLossCheckbox(sender as CheckBox);
        }

        private void HandleWbLossCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;

            bool isChecked = (bool)checkbox.IsChecked;
            // The wideband-loss section lives in _wiLoss.
            _activeRecord._wiLoss._Included = Utility.ConvertBoolToInt(isChecked); 
        }

        /// <summary>
        /// Copies each section's inclusion flag from the working record into the model view's
        /// ActiveRecord. The checkbox handlers write only to _activeRecord, so both save paths call
        /// this first; without it the saved record would keep whatever flags ActiveRecord already
        /// held. Only the Included flags travel here, because the limit values are copied by the
        /// CellEditEnding handlers.
        /// </summary>
        private void CheckBoxStatus()
        {
            mp_ModelView.ActiveRecord._TRVoltage.Included = _activeRecord._TRVoltage.Included;
            mp_ModelView.ActiveRecord._TGVoltage.Included = _activeRecord._TGVoltage.Included;
            mp_ModelView.ActiveRecord._RGVoltage.Included = _activeRecord._RGVoltage.Included;
            mp_ModelView.ActiveRecord._Resistance.Included = _activeRecord._Resistance.Included;
            mp_ModelView.ActiveRecord._LengthTest.Included = _activeRecord._LengthTest.Included;
            mp_ModelView.ActiveRecord._CapBalance._Included = _activeRecord._CapBalance._Included;
            mp_ModelView.ActiveRecord._LongBalance._Included = _activeRecord._LongBalance._Included;
            mp_ModelView.ActiveRecord._Loss._Included = _activeRecord._Loss._Included;
            mp_ModelView.ActiveRecord._Noise.isIncluded = _activeRecord._Noise.isIncluded;
            mp_ModelView.ActiveRecord._PI.isIncluded = _activeRecord._PI.isIncluded;
            mp_ModelView.ActiveRecord._NoiseBalance.Included = _activeRecord._NoiseBalance.Included;
            mp_ModelView.ActiveRecord._LC._Included = _activeRecord._LC._Included;
            mp_ModelView.ActiveRecord._LoopRes._Included = _activeRecord._LoopRes._Included;
            mp_ModelView.ActiveRecord._ResBalance.Included = _activeRecord._ResBalance.Included;
            mp_ModelView.ActiveRecord._wiLoss._Included = _activeRecord._wiLoss._Included;
            // Reached through m_ModelView, which refers to the same object as mp_ModelView once
            // ProcessView has run.
            m_ModelView.ActiveRecord._ImpulseNoise.Included = _activeRecord._ImpulseNoise.Included;
        }

        #endregion
        
        /// <summary>
        /// Save-as path: the flags are synced first, then a save dialog asks for a target.
        /// CheckBoxStatus runs before the try, so an exception there propagates. Exceptions from
        /// the dialog or the save are shown in a message box instead.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CheckBoxStatus();
            try
            {
                // This path uses a Windows Forms dialog, which returns a DialogResult, while
                // SaveAsBmp uses the WPF dialog from Microsoft.Win32, which returns a nullable
                // bool.
                System.Windows.Forms.SaveFileDialog dlgSaveRecord = new System.Windows.Forms.SaveFileDialog();
                // Suggests CustomConfig.spfv. The filter limits the listing to .spfv files, and
                // RestoreDirectory resets the process's current directory if the user browsed
                // elsewhere.
                dlgSaveRecord.FileName = "CustomConfig";
                dlgSaveRecord.DefaultExt = ".spfv";
                dlgSaveRecord.Filter = "FED CustomConfig (*.spfv)|*.spfv";
                dlgSaveRecord.RestoreDirectory = true;


                if (dlgSaveRecord.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Goes through the property so that PropertyChanged reports the new path
                    // before the save.
                    FileName = dlgSaveRecord.FileName;

                    // Passes ActiveRecord explicitly, so the file receives the model view's record
                    // as updated by CheckBoxStatus and the edit handlers.
                    mp_ModelView.SaveConfigFile(FileName, mp_ModelView.ActiveRecord);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the cell's current number in floatValue when editing starts. The text must parse
        /// as a float under the current culture, because Convert.ToSingle is called on it without a
        /// check.
        /// </summary>
        private void VoltageDataGrid_PrepairCellEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            TextBox editingElement = e.EditingElement as TextBox;
            floatValue = Convert.ToSingle(editingElement.Text);
        
        }
        /// <summary>
        /// Handles an edit in the voltage grid. The row number picks the field: rows 0–5 are the AC
        /// hazard and pass limits for TR, TG and RG, and rows 6–11 are the DC lower and upper pass
        /// limits. A rejected value restores the cell text from the stored number. Afterwards the
        /// three voltage sections are copied into ActiveRecord.
        /// </summary>
        private void VoltageDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            // Empty text is replaced with "0" and a warning is shown. Processing then continues
            // with "0" as the value, so in the limit column 0 is validated and stored if it is in
            // range.
            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            // Written before the range check, so the Convert.ToSingle below reads the same text
            // that was just validated.
            mp_ModelView.FedAutoTestConfigModelItems[iRow].MaxValue = editingElement.Text;

            try
            {
                // Only the limit column is range-checked and stored. Edits in other columns end
                // after the MaxValue update above and the section copy below.
                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //for Voltage TR Hazard
                        case  0:
                            // AC limits accept 0 to 250 inclusive. For example, "250" passes and
                            // stores 250, while "250.5" shows "Value must between 0:250" and the
                            // cell reverts to the current AcHazard.
                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._TRVoltage.AcHazard = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[0].MaxValue);
                            }
                            else
                            {
                                // Reverts the cell to the stored number, formatted with {0}, which
                                // is the float's default string form.
                                editingElement.Text =  string.Format("{0}", _activeRecord._TRVoltage.AcHazard);
                            }              
                            break;
                        //for Voltage TR Pass
                        case  1:
                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._TRVoltage.AcPass = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[1].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TRVoltage.AcPass);
                            } 
                           break;
                       //for Voltage TG Hazard
                        case 2:
                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._TGVoltage.AcHazard = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[2].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TGVoltage.AcHazard);
                            } 
                            break;

                        //for Voltage TG Pass
                        case  3:

                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._TGVoltage.AcPass = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[3].MaxValue);
                            }
                            else
                            {
                                editingElement.Text =  string.Format("{0}", _activeRecord._TGVoltage.AcPass);
                            } 
                           break;
                       //for Voltage RG Hazard
                        case  4:
                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._RGVoltage.AcHazard = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[4].MaxValue);
                            }
                            else
                            {
                                editingElement.Text =string.Format("{0}", _activeRecord._RGVoltage.AcHazard);
                            } 
                            break;

                        //for Voltage RG Pass
                        case  5:

                            if (ValidateFloatString(editingElement.Text, 0, 250))
                            {
                                _activeRecord._RGVoltage.AcPass = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[5].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._RGVoltage.AcPass);
                            } 
                            break;
                       //for DC Voltage TR Pass Lo
                        case 6:
                            // Lower DC limits accept -300 to 0 and upper ones (rows 7, 9 and 11)
                            // accept 0 to 300. For example, "-120" is accepted here but rejected
                            // in row 7.
                            if (ValidateFloatString(editingElement.Text, -300, 0))
                            {
                                _activeRecord._TRVoltage.DcPass_Lo = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[6].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TRVoltage.DcPass_Lo);
                            } 
                            break;

                        //for Voltage TR Pass Up
                        case  7:

                            if (ValidateFloatString(editingElement.Text, 0, 300))
                            {
                                _activeRecord._TRVoltage.DcPass_Up = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[7].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TRVoltage.DcPass_Up);
                            } 
                            break;
                       //for Voltage TG Pass Lo
                        case  8:
                            if (ValidateFloatString(editingElement.Text, -300, 0))
                            {
                                _activeRecord._TGVoltage.DcPass_Lo = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[8].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TGVoltage.DcPass_Lo);
                            } 
                            break;

                        //for Voltage TG Pass Up
                        case  9:

                            if (ValidateFloatString(editingElement.Text, 0, 300))
                            {
                                _activeRecord._TGVoltage.DcPass_Up = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[9].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._TGVoltage.DcPass_Up);
                            } 
                            break;
                        //for RG Pass Lo
                        case  10:
                            if (ValidateFloatString(editingElement.Text, -300, 0))
                            {
                                _activeRecord._RGVoltage.DcPass_Lo = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[10].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._RGVoltage.DcPass_Lo);
                            } 
                            break;

                        //for RG Pass Up
                        case  11:
                            if (ValidateFloatString(editingElement.Text, 0, 300))
                            {
                                _activeRecord._RGVoltage.DcPass_Up = Convert.ToSingle(mp_ModelView.FedAutoTestConfigModelItems[11].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._RGVoltage.DcPass_Up);
                            } 
                            break;
                        // Rows beyond 11 change only the row's MaxValue text.
                        default:
                        break;

                    }
                }

                // Runs whether or not a value was accepted, so ActiveRecord receives the working
                // record's current voltage sections after each edit that gets this far.
                mp_ModelView.ActiveRecord._TRVoltage = _activeRecord._TRVoltage;
                mp_ModelView.ActiveRecord._TGVoltage = _activeRecord._TGVoltage;
                mp_ModelView.ActiveRecord._RGVoltage = _activeRecord._RGVoltage;
            }
                
            catch (Exception ex)
            {
                // Any exception in the switch, such as a conversion failure, is shown in a message
                // box, and the three copies above are skipped for this edit.
                MessageBox.Show(ex.Message);
            }

        }

        private void ResHeader_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {

        }
        
        /// <summary>
        /// Resistance grid: rows 0–2 set the TR, TG and RG pass limits, each from 0 to 1000. Unlike
        /// in the voltage grid, an exception is swallowed silently, and the method returns before
        /// copying _Resistance into ActiveRecord.
        /// </summary>
        private void ResHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            // The text lands in the row's MaxValue before the try, so it stays there even if the
            // conversion below throws.
            mp_ModelView.ResItems[iRow].MaxValue = editingElement.Text;

            try
            {

                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //For Resistance TR Pass
                        case   0 :
                            // For example, "1000" is accepted, while "1000.1" or "-1" reverts the
                            // cell to PassTR.
                            if (ValidateFloatString(editingElement.Text, 0, 1000))
                            {
                                _activeRecord._Resistance.PassTR = Convert.ToSingle(mp_ModelView.ResItems[0].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._Resistance.PassTR);
                            }
                            break;

                        //For Resistance TG Pass
                        case  1 :
                                if (ValidateFloatString(editingElement.Text, 0, 1000))
                                {
                                    _activeRecord._Resistance.PassTG = Convert.ToSingle(mp_ModelView.ResItems[1].MaxValue);
                                }

                                else
                                {
                                    editingElement.Text = string.Format("{0}", _activeRecord._Resistance.PassTG);
                                }
                                
                            break;

                        //For Resistance RG Pass
                        case  2 :
                            if (ValidateFloatString(editingElement.Text, 0, 1000))
                            {
                                _activeRecord._Resistance.PassRG = Convert.ToSingle(mp_ModelView.ResItems[2].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._Resistance.PassRG);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            catch
            {
                return;
            }
            
            mp_ModelView.ActiveRecord._Resistance = _activeRecord._Resistance;

        }

        /// <summary>
        /// Length grid: rows 0–5 pair Good and Marginal pass limits for TR, TG and RG, each from 0
        /// to 100000. There is no try block here, and the switch runs for whatever column was
        /// edited.
        /// </summary>
        private void LenHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.LenItems[iRow].MaxValue = editingElement.Text;

            switch (iRow)
            {
                //For Length TR Good
                case 0:
                    // For example, "2500" becomes PassTR_Good = 2500, and "100001" reverts the
                    // cell.
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassTR_Good = Convert.ToSingle(mp_ModelView.LenItems[0].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassTR_Good);
                    }
                    break;

                //For Length TR Marginal
                case  1:
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassTR_Marginal = Convert.ToSingle(mp_ModelView.LenItems[1].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassTR_Marginal);
                    }
                    break;

                //For Length TG Good
                case  2:
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassTG_Good = Convert.ToSingle(mp_ModelView.LenItems[2].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassTG_Good);
                    }
                    break;

                //For Length TG Marginal
                case  3:
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassTG_Marginal = Convert.ToSingle(mp_ModelView.LenItems[3].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassTG_Marginal);
                    }
                    break;

                //For Length RG Good
                case 4:
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassRG_Good = Convert.ToSingle(mp_ModelView.LenItems[4].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassRG_Good);
                    }
                break;

                //For Length RG Marginal
                case  5:
                    if (ValidateFloatString(editingElement.Text, 0, 100000))
                    {
                        _activeRecord._LengthTest.PassRG_Marginal = Convert.ToSingle(mp_ModelView.LenItems[5].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = string.Format("{0}", _activeRecord._LengthTest.PassRG_Marginal);
                    }
                    break;

                default:
                   break;
            }
            // The LengthTest section is copied after every edit that does not throw, whether or
            // not the value was accepted.
            mp_ModelView.ActiveRecord._LengthTest = _activeRecord._LengthTest;
        }

        /// <summary>
        /// CapBal grid with a single Pass limit from 0 to 2; for example, "1.5" is stored and "3"
        /// reverts the cell to Pass. MaxValue is written only for edits in the limit column.
        /// </summary>
        private void CapBalHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    mp_ModelView.CapBalItems[iRow].MaxValue = editingElement.Text;
                    if (ValidateFloatString(editingElement.Text, 0, 2))
                    {
                        _activeRecord._CapBalance.Pass = Convert.ToSingle(mp_ModelView.CapBalItems[0].MaxValue);
                    }

                    else
                    {
                        editingElement.Text =  string.Format("{0}", _activeRecord._CapBalance.Pass);
                    }
                }
            }
            catch 
            {
                // On an exception the method returns before copying _CapBalance into ActiveRecord.
                return;			
            }               

            mp_ModelView.ActiveRecord._CapBalance = _activeRecord._CapBalance;
        }

        /// <summary>
        /// LongBal grid: a single Pass limit from 0 to 100, handled like the CapBal grid but
        /// without a try block, so an exception propagates to the DataGrid event's caller.
        /// </summary>
        private void LongBalHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;
      
            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }

            if (colIndex == IndexOfMaxValue)
            {
                mp_ModelView.LongBalItems[iRow].MaxValue = editingElement.Text;
                if (ValidateFloatString(editingElement.Text, 0, 100))
                {
                    _activeRecord._LongBalance.Pass = Convert.ToSingle(mp_ModelView.LongBalItems[0].MaxValue);
                }

                else
                {
                    editingElement.Text =  string.Format("{0}", _activeRecord._LongBalance.Pass);
                }
            }
            // The section copy runs for edits in any column.
            mp_ModelView.ActiveRecord._LongBalance = _activeRecord._LongBalance;
        }

        /// <summary>
        /// Loss grid: Pass accepts -20 to 0, so a positive entry such as "3" is rejected and the
        /// cell reverts. MaxValue is updated for an edit in any column, but the record only for the
        /// limit column.
        /// </summary>
        private void LossHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow		= e.Row.GetIndex();
            int colIndex	= e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }

            mp_ModelView.LossItems[iRow].MaxValue = editingElement.Text;

            if (colIndex == IndexOfMaxValue)
            {
                if (ValidateFloatString(editingElement.Text, -20, 0))
                {
                    _activeRecord._Loss.Pass = Convert.ToSingle(mp_ModelView.LossItems[0].MaxValue);
                }
                else
                {
                    editingElement.Text = string.Format("{0}", _activeRecord._Loss.Pass);
                }
            }
            mp_ModelView.ActiveRecord._Loss = _activeRecord._Loss;
        }


        /// <summary>
        /// Applies a new filter choice to the noise section. Unlike the PI and impulse-noise
        /// selectors, this one writes only the model view's ActiveRecord, not _activeRecord, and
        /// then passes the choice on through ProcessNoiseFilterUpdate.
        /// </summary>
        private void NoiseFilterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes raised while the control is not yet initialized are ignored.
            if (!IsInitialized) return;
            FilterTypeTag itm = (FilterTypeTag)(sender as ComboBox).SelectedItem;
         
            mp_ModelView.ActiveRecord._Noise.FilterType = itm;                
            mp_ModelView.ProcessNoiseFilterUpdate(itm);
        }

        /// <summary>
        /// Applies a termination choice to both records and then to the model view. INVALIDVAL is
        /// left out of the list in the constructor, and the check below returns early if it is
        /// selected anyway.
        /// </summary>
        private void NoiseTerminalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FedTerminationMode itm = (FedTerminationMode) ((sender as ComboBox).SelectedItem);

            if (itm == FedTerminationMode.INVALIDVAL) return;

            // Chained assignment: the model view's record is set first, then the same value goes
            // into the working record.
            _activeRecord._Noise.TermMode = mp_ModelView.ActiveRecord._Noise.TermMode = itm;
            mp_ModelView.ProcessNoiseTerminatorUpdate(itm);
        }

        /// <summary>
        /// The overlay combo box hides itself after a click or when the pointer leaves it, so the
        /// grid cell underneath shows again.
        /// </summary>
        private void NoiseTerminalComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
           NoiseTerminalHiding();
        }

        private void NoiseTerminalComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            NoiseTerminalHiding();
        }

        private void NoiseTerminalHiding()
        {
            if (NoiseTerminalComboBox.Visibility == Visibility.Visible)
                NoiseTerminalComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows an overlay selector when a cell begins editing in a column whose header text
        /// contains "Qual": row 2 gets the filter box and row 3 the termination box, while other
        /// rows edit as text.
        /// </summary>
        private void Noise_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            // The column header must be non-null, because ToString is called on it.
            string header = e.Column.Header.ToString();

            if (header.Contains("Qual"))
            {
                switch (iRow)
                {
                    case 2:
                        NoiseFilterComboBox.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        NoiseTerminalComboBox.Visibility = Visibility.Visible;
                        break;                       
                }
            }
        }

        /// <summary>
        /// Noise grid: row 0 takes Pass from 0 to 20 and row 1 takes Pass Marginal from 0 to 30,
        /// each copied into ActiveRecord right after its check. Rows 2 and 3 are set through combo
        /// boxes and fall to the default branch. Every exception is swallowed without a message.
        /// </summary>
        private void Noise_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }

            try
            {
                mp_ModelView.NoiseItems[iRow].MaxValue = editingElement.Text;
                if (colIndex == IndexOfMaxValue)
                {                
                    switch (iRow)
                    {
                        //For Noise Pass
                        case 0:
                            // Noise Pass accepts 0 to 20 inclusive.
                            if (ValidateFloatString(editingElement.Text, 0, 20))
                            {
                                _activeRecord._Noise.pass = Convert.ToSingle(mp_ModelView.NoiseItems[0].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._Noise.pass);
                            }
                            // Mirrored inside the case, so ActiveRecord receives the value even
                            // when the cell was reverted, in which case it is the old value again.
                            mp_ModelView.ActiveRecord._Noise.pass = _activeRecord._Noise.pass;
                            break;

                        //For Noise Pass Marginal
                        case 1:
                            // The marginal limit has a wider range than the pass limit: "25" is
                            // accepted here but rejected in row 0.
                            if (ValidateFloatString(editingElement.Text, 0, 30))
                            {
                                _activeRecord._Noise.passMarginal = Convert.ToSingle(mp_ModelView.NoiseItems[1].MaxValue);
                            }
                            else
                            {
                                editingElement.Text =  string.Format("{0}", _activeRecord._Noise.passMarginal);
                            }
                            mp_ModelView.ActiveRecord._Noise.passMarginal = _activeRecord._Noise.passMarginal;
                            break;

                        default:
                            break;
                    }
                }
            }
            catch { }
        }

        private void NoiseFilterComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            NoiseFilterComboxHiding();
        }

        private void NoiseFilterComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            NoiseFilterComboxHiding();
        }

        /// <summary>
        /// Public, so callers outside the control can also hide the noise filter overlay.
        /// </summary>
        public void NoiseFilterComboxHiding()
        {
            if (NoiseFilterComboBox.Visibility == Visibility.Visible)
                NoiseFilterComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sets the PI filter in both records and passes the choice to the model view.
        /// </summary>
        private void PiFilterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsInitialized) return;
            FilterTypeTag itm = (FilterTypeTag)(sender as ComboBox).SelectedItem;
       
            _activeRecord._PI.FilterType = mp_ModelView.ActiveRecord._PI.FilterType = itm;
            mp_ModelView.ProcessPIFilterUpdate(itm); 
        }

        /// <summary>
        /// The PI overlays hide the same way as the noise ones, but inline rather than through a
        /// helper.
        /// </summary>
        private void PiFilterComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (PiFilterComboBox.Visibility == Visibility.Visible) 
                PiFilterComboBox.Visibility = Visibility.Hidden;
        }

        private void PiFilterComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (PiFilterComboBox.Visibility == Visibility.Visible) 
                PiFilterComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Applies a PI termination choice to both records and then to the model view.
        /// </summary>
        private void PiTerminalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsInitialized) return;
            // Returns when the selection change adds no item, as when the selection is cleared, so
            // the cast below has a chosen value to work with.
            if (e.AddedItems.Count == 0) return;
 
            FedTerminationMode itm = (FedTerminationMode)(sender as ComboBox).SelectedItem;
            _activeRecord._PI.TermMode = mp_ModelView.ActiveRecord._PI.TermMode = itm;
            mp_ModelView.ProcessPITerminatorUpdate(itm);
        }

        private void PiTerminalComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (PiTerminalComboBox.Visibility == Visibility.Visible)
                PiTerminalComboBox.Visibility = Visibility.Hidden;
        }

        private void PiTerminalComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (PiTerminalComboBox.Visibility == Visibility.Visible)
                PiTerminalComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows the PI filter box for row 2 and the termination box for row 3, but only when the
        /// cell being edited is at display position MaxValueIndex.
        /// </summary>
        private void PiHeader_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int colIndex = e.Column.DisplayIndex;
            int iRow = e.Row.GetIndex();
            // Other columns begin editing as plain text without an overlay.
            if (colIndex == MaxValueIndex)
            {
                switch (iRow)
                {
                    case 2:
                        PiFilterComboBox.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        PiTerminalComboBox.Visibility = Visibility.Visible;
                        break;
                    default:
                        break;
                }
            }
        }



        /// <summary>
        /// PI grid: row 0 takes Pass from 0 to 100 and row 1 takes Pass Marginal from 0 to 90. Each
        /// value is mirrored into ActiveRecord inside its case, and then the whole _PI section is
        /// copied as well, both only for edits in the limit column. Exceptions are swallowed.
        /// </summary>
        private void PiHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int colIndex    = e.Column.DisplayIndex;
            int iRow = e.Row.GetIndex();
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.PiItems[iRow].MaxValue = editingElement.Text;
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //For PI Pass
                        case 0:
                            if (ValidateFloatString(editingElement.Text, 0, 100))
                            {
                                _activeRecord._PI.pass = Convert.ToSingle(mp_ModelView.PiItems[0].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._PI.pass);
                            }
                            mp_ModelView.ActiveRecord._PI.pass = _activeRecord._PI.pass;
                            break;

                        //For PI PassMarginal
                        case 1:
                            // For example, "95" is accepted in row 0 but rejected here.
                            if (ValidateFloatString(editingElement.Text, 0, 90))
                            {
                                _activeRecord._PI.passMarginal = Convert.ToSingle(mp_ModelView.PiItems[1].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._PI.passMarginal);
                            }
                            mp_ModelView.ActiveRecord._PI.passMarginal = _activeRecord._PI.passMarginal;
                            break;

                        default:
                            break;
                    }

                    // Copying the whole section also carries over the filter and termination
                    // values already set on _activeRecord._PI.
                    mp_ModelView.ActiveRecord._PI = _activeRecord._PI;
                }
            }
            catch 
            {			
            }
  
        }

        /// <summary>
        /// Noise balance grid: rows 0 and 1 both accept 0 to 100. On an exception the method
        /// returns without the section copy at the end.
        /// </summary>
        private void NoiseBalHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.NoiseBalItems[iRow].MaxValue = editingElement.Text;
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //For Noise Bal Pass
                        case 0:
                            if (ValidateFloatString(editingElement.Text, 0, 100))
                            {
                                _activeRecord._NoiseBalance.Pass = Convert.ToSingle(mp_ModelView.NoiseBalItems[0].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._NoiseBalance.Pass);
                            }
                            mp_ModelView.ActiveRecord._NoiseBalance.Pass = _activeRecord._NoiseBalance.Pass;
                            break;

                        //For Noise Bal Pass Marginal
                        case 1:
                            if (ValidateFloatString(editingElement.Text, 0, 100))
                            {
                                _activeRecord._NoiseBalance.PassMarginal = Convert.ToSingle(mp_ModelView.NoiseBalItems[1].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._NoiseBalance.PassMarginal);
                            }
                            mp_ModelView.ActiveRecord._NoiseBalance.PassMarginal = _activeRecord._NoiseBalance.PassMarginal;
                            break;

                        default:
                          break;
                    }
                }
            }
            catch 
            {
                return;	
                
            }
            mp_ModelView.ActiveRecord._NoiseBalance = _activeRecord._NoiseBalance;
        }

        /// <summary>
        /// LC grid with one Pass limit from 0 to 1000. The cell reverts through ToString rather
        /// than string.Format, which gives the same text for a float. The section is copied to
        /// ActiveRecord only inside the limit-column branch, and exceptions are swallowed.
        /// </summary>
        private void LCHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.LCItems[iRow].MaxValue = editingElement.Text;
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    if (ValidateFloatString(editingElement.Text, 0, 1000))
                    {
                        _activeRecord._LC.Pass = Convert.ToSingle(mp_ModelView.LCItems[0].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = _activeRecord._LC.Pass.ToString();
                    }
                    mp_ModelView.ActiveRecord._LC = _activeRecord._LC;

                }
                
            }
            catch 
            {			
            }
  
                
        }

        /// <summary>
        /// LoopRes grid: Pass accepts 0 to 1000.
        /// </summary>
        private void LoopResHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.LoopResItems[iRow].MaxValue = editingElement.Text;
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    if (ValidateFloatString(editingElement.Text, 0, 1000))
                    {
                        _activeRecord._LoopRes.Pass = Convert.ToSingle(mp_ModelView.LoopResItems[0].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = _activeRecord._LoopRes.Pass.ToString();
                    }
                    // Only Pass is mirrored; the other LoopRes fields on ActiveRecord stay as they
                    // were.
                    mp_ModelView.ActiveRecord._LoopRes.Pass = _activeRecord._LoopRes.Pass;

                }
            }
            catch 
            {			
            }
        }

        /// <summary>
        /// ResBal grid: rows 0 and 1 hold the RG and TG pass limits from 0 to 500, and row 2 holds
        /// a separate pass value from 0 to 2. So "1.5" fits any of the rows, while "300" fits only
        /// rows 0 and 1. Each value is mirrored in its case, and the whole section is copied at the
        /// end unless an exception occurred.
        /// </summary>
        private void ResBalHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int    colIndex    = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }

            mp_ModelView.ResBalItems[iRow].MaxValue = editingElement.Text;

            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //For Res Balance RG Pass
                        case 0:
                            if (ValidateFloatString(editingElement.Text, 0, 500))
                            {
                                _activeRecord._ResBalance.PassRG = Convert.ToSingle(mp_ModelView.ResBalItems[0].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = _activeRecord._ResBalance.PassRG.ToString();
                            }
                            mp_ModelView.ActiveRecord._ResBalance.PassRG = _activeRecord._ResBalance.PassRG;
                            break;

                        //For Res Balance TG Pass
                        case 1:
                            if (ValidateFloatString(editingElement.Text, 0, 500))
                            {
                                _activeRecord._ResBalance.PassTG = Convert.ToSingle(mp_ModelView.ResBalItems[1].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = _activeRecord._ResBalance.PassTG.ToString();
                            }
                            mp_ModelView.ActiveRecord._ResBalance.PassTG = _activeRecord._ResBalance.PassTG;
                            break;

                            //For Res Balance Pass
                        case 2:
                            if (ValidateFloatString(editingElement.Text, 0, 2))
                            {
                                _activeRecord._ResBalance.pass = Convert.ToSingle(mp_ModelView.ResBalItems[2].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = _activeRecord._ResBalance.pass.ToString();
                            }
                            mp_ModelView.ActiveRecord._ResBalance.pass = _activeRecord._ResBalance.pass;
                            break;
                    }
                }
            }
            catch 
            {
                return;
            }
            mp_ModelView.ActiveRecord._ResBalance = _activeRecord._ResBalance;
        }

        /// <summary>
        /// Wideband-loss grid: uses the float check without a range, so any parseable number, such
        /// as "-35.5" or "1e3", becomes Pass. Empty text never reaches that check, because it was
        /// replaced by "0" above.
        /// </summary>
        private void WbLossHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;
     
            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            mp_ModelView.WLossItems[iRow].MaxValue = editingElement.Text;

            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    if (ValidateFloatString(editingElement.Text ))
                    {
                        _activeRecord._wiLoss.Pass = Convert.ToSingle(mp_ModelView.WLossItems[0].MaxValue);
                    }

                    else
                    {
                        editingElement.Text = _activeRecord._wiLoss.Pass.ToString();
                    }
                    mp_ModelView.ActiveRecord._wiLoss.Pass = _activeRecord._wiLoss.Pass;
                }
            }
            catch 
            {
                return;
            }
            // After the Pass mirror, the whole _wiLoss section is copied too, unless an exception
            // returned early.
            mp_ModelView.ActiveRecord._wiLoss = _activeRecord._wiLoss;
        }

        #region Impulse Noise Checkbox
        private void ImpulseNoiseCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            HandleImpulseNoiseCheckbox(sender as CheckBox);
        }

        private void ImpulseNoiseCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            HandleImpulseNoiseCheckbox(sender as CheckBox);
        }

        /// <summary>
        /// Same pattern for the impulse-noise section's Included flag.
        /// </summary>
        private void HandleImpulseNoiseCheckbox(CheckBox checkbox)
        {
            if (checkbox == null) return;
            bool isChecked = (bool)checkbox.IsChecked;

            _activeRecord._ImpulseNoise.Included = Utility.ConvertBoolToInt(isChecked);
        }
        #endregion

        /// <summary>
        /// Impulse-noise rows 5, 6 and 7 are picked from overlay boxes for filter, termination mode
        /// and blanking time, shown when editing at display position MaxValueIndex.
        /// </summary>
        private void ImpulseNoiseHeader_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int colIndex = e.Column.DisplayIndex;
            int iRow = e.Row.GetIndex();
            if (colIndex == MaxValueIndex)
            {
                switch (iRow)
                {
                    case 5:
                        ImpulseNoiseFilterComboBox.Visibility = Visibility.Visible;
                        break;
                    case 6:
                        ImpulseNoiseTermModeComboBox.Visibility = Visibility.Visible;
                        break;
                    case 7:
                        ImpulseNoiseBlankingTimeComboBox.Visibility = Visibility.Visible;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Impulse-noise grid: rows 0–3 (Thresh, ThreshMarginal, Pass, PassMarginal) and row 4
        /// (Duration) take integers with no range check. Rows 5–7 ignore the typed text and rewrite
        /// both MaxValue and the cell with the stored enum value, because those values are set
        /// through the combo boxes. On an exception the final section copy is skipped.
        /// </summary>
        private void ImpulseNoiseHeader_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int iRow = e.Row.GetIndex();
            int colIndex = e.Column.DisplayIndex;
            TextBox editingElement = e.EditingElement as TextBox;

            if (string.IsNullOrEmpty(editingElement.Text))
            {
                editingElement.Text = "0";
                MessageBox.Show("Value can not be empty", "EDIT VALUE");
            }
            // MaxValue receives the typed text even for rows 5–7, where the switch later
            // overwrites it with the stored value.
            mp_ModelView.ImpulseNoiseItems[iRow].MaxValue = editingElement.Text;
            try
            {
                if (colIndex == IndexOfMaxValue)
                {
                    switch (iRow)
                    {
                        //For ImpulseNoise Threshold
                        case 0:
                            // Integer check only: "12" is accepted, while "12.5" shows an input
                            // error and the cell reverts to Thresh.
                            if (ValidateIntString(editingElement.Text))
                            {
                                _activeRecord._ImpulseNoise.Thresh = Convert.ToInt32(mp_ModelView.ImpulseNoiseItems[0].MaxValue);
                            }
                            else
                            {
                                editingElement.Text = _activeRecord._ImpulseNoise.Thresh.ToString();
                            }
                            // Each integer field is mirrored into ActiveRecord right after its
                            // check.
                            mp_ModelView.ActiveRecord._ImpulseNoise.Thresh = _activeRecord._ImpulseNoise.Thresh;
                            break;

                        //For ImpulseNoise ThreshMarginal
                        case 1:
                            if (ValidateIntString(editingElement.Text))
                            {
                                _activeRecord._ImpulseNoise.ThreshMarginal = Convert.ToInt32(mp_ModelView.ImpulseNoiseItems[1].MaxValue);
                            }

                            else
                            {
                                editingElement.Text =  _activeRecord._ImpulseNoise.ThreshMarginal.ToString();
                            }
                            mp_ModelView.ActiveRecord._ImpulseNoise.ThreshMarginal = _activeRecord._ImpulseNoise.ThreshMarginal;
                            break;

                        //For ImpulseNoise Pass
                        case 2:
                            if (ValidateIntString(editingElement.Text))
                            {
                                _activeRecord._ImpulseNoise.Pass = Convert.ToInt32(mp_ModelView.ImpulseNoiseItems[2].MaxValue);
                            }

                            else
                            {
                                editingElement.Text = _activeRecord._ImpulseNoise.Pass.ToString();
                            }

                            mp_ModelView.ActiveRecord._ImpulseNoise.Pass = _activeRecord._ImpulseNoise.Pass;
                           break;

                        //For ImpulseNoise Pass Marginal
                        case 3:
                            if (ValidateIntString(editingElement.Text))
                            {
                                _activeRecord._ImpulseNoise.PassMarginal = Convert.ToInt32(mp_ModelView.ImpulseNoiseItems[3].MaxValue);
                            }

                            else
                            {
                                editingElement.Text =string.Format("{0}", _activeRecord._ImpulseNoise.PassMarginal);
                            }

                            mp_ModelView.ActiveRecord._ImpulseNoise.PassMarginal = _activeRecord._ImpulseNoise.PassMarginal;
                            break;

                        //For ImpulseNoise Duration
                        case 4:
                            if (ValidateIntString(mp_ModelView.ImpulseNoiseItems[4].MaxValue))
                            {
                                _activeRecord._ImpulseNoise.Duration = Convert.ToInt32(editingElement.Text);
                            }

                            else
                            {
                                editingElement.Text = string.Format("{0}", _activeRecord._ImpulseNoise.Duration);
                            }
                            mp_ModelView.ActiveRecord._ImpulseNoise.Duration = _activeRecord._ImpulseNoise.Duration;
                            break;
                        //For ImpulseNoise Filter
                        case 5:
                            // Row 5: the typed text is discarded in favour of the filter currently
                            // held in _activeRecord.
                            FilterTypeTag filter;
                            filter = _activeRecord._ImpulseNoise.Filter;
                            // Formatting the enum with {0} gives its member name for a defined
                            // value.
                            mp_ModelView.ImpulseNoiseItems[5].MaxValue =  string.Format("{0}", filter);
                            editingElement.Text = mp_ModelView.ImpulseNoiseItems[5].MaxValue;

                            break;

                         //For ImpulseNoise TermMode
                        case 6:
                            FedTerminationMode termMode;
                            termMode = _activeRecord._ImpulseNoise.TermMode;
                            // The stored FedTerminationMode is cast to TerminationMode before
                            // formatting, so the text shown comes from TerminationMode.
                            mp_ModelView.ImpulseNoiseItems[6].MaxValue = string.Format("{0}", (TerminationMode)termMode);
                            editingElement.Text = mp_ModelView.ImpulseNoiseItems[6].MaxValue;
                                break;

                        //For ImpulseNoise BlankingTime
                        case 7: 
                            // Row 7 does the same for the blanking time.
                            ImpBlankingTime blankingTime;
                            blankingTime = _activeRecord._ImpulseNoise.BlankingTime;
                            mp_ModelView.ImpulseNoiseItems[7].MaxValue =  string.Format("{0}", blankingTime);
                            editingElement.Text = mp_ModelView.ImpulseNoiseItems[7].MaxValue;
                            break;

                        default:
                          break;
                    }
                }
            }
            catch
            {
                return;
            }

            // Copies the whole impulse-noise section, including the filter, termination and
            // blanking values set by the combo boxes.
            mp_ModelView.ActiveRecord._ImpulseNoise = _activeRecord._ImpulseNoise;
        }

        /// <summary>
        /// Sets the impulse-noise filter in both records, then passes the model view's copy of the
        /// value to ProcessImpulseNoiseFilterUpdate.
        /// </summary>
        private void ImpulseNoiseFilterComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!IsInitialized) return;

            FilterTypeTag itm = (FilterTypeTag)(sender as ComboBox).SelectedItem;
            _activeRecord._ImpulseNoise.Filter = mp_ModelView.ActiveRecord._ImpulseNoise.Filter = itm;
            mp_ModelView.ProcessImpulseNoiseFilterUpdate(mp_ModelView.ActiveRecord._ImpulseNoise.Filter);
        }

        private void ImpulseNoiseBlankingTimeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!IsInitialized) return;
            // Chained assignment again: the model view's record is set first, then the working
            // record.
            ImpBlankingTime itm = (ImpBlankingTime)(sender as ComboBox).SelectedItem;
            _activeRecord._ImpulseNoise.BlankingTime = mp_ModelView.ActiveRecord._ImpulseNoise.BlankingTime = itm;
            mp_ModelView.ProcessImpulseBlankingTimeUpdate(itm); 
        }

        private void ImpulseNoiseBlankingTimeComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
                if (ImpulseNoiseBlankingTimeComboBox.Visibility == Visibility.Visible)
                    ImpulseNoiseBlankingTimeComboBox.Visibility = Visibility.Hidden;
        }

        private void ImpulseNoiseBlankingTimeComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
                if (ImpulseNoiseBlankingTimeComboBox.Visibility == Visibility.Visible)
                    ImpulseNoiseBlankingTimeComboBox.Visibility = Visibility.Hidden;
        }

        private void ImpulseNoiseFilterComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (ImpulseNoiseFilterComboBox.Visibility == Visibility.Visible)
                ImpulseNoiseFilterComboBox.Visibility = Visibility.Hidden;
        }

        private void ImpulseNoiseFilterComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (ImpulseNoiseFilterComboBox.Visibility == Visibility.Visible)
                ImpulseNoiseFilterComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Same pattern for termination mode. There is no INVALIDVAL check here, and the list built
        /// in the constructor already leaves that value out.
        /// </summary>
        private void ImpulseNoiseTermModeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!IsInitialized) return;
            FedTerminationMode itm = (FedTerminationMode)(sender as ComboBox).SelectedItem;
            _activeRecord._ImpulseNoise.TermMode =mp_ModelView.ActiveRecord._ImpulseNoise.TermMode = itm;
            mp_ModelView.ProcessImpulseTerminatorUpdate(mp_ModelView.ActiveRecord._ImpulseNoise.TermMode);
        }

        private void ImpulseNoiseTermModeComboBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
                if (ImpulseNoiseTermModeComboBox.Visibility == Visibility.Visible)
                    ImpulseNoiseTermModeComboBox.Visibility = Visibility.Hidden;
        }

        private void ImpulseNoiseTermModeComboBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ImppulseNoiseTermModeHiding();
        }

        /// <summary>
        /// Hides the termination overlay; the MouseUp handler above does the same thing inline.
        /// </summary>
        private void ImppulseNoiseTermModeHiding()
        {
            if (ImpulseNoiseTermModeComboBox.Visibility == Visibility.Visible)
                ImpulseNoiseTermModeComboBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Prints MainGrid through a VisualPrintDialog.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            VisualPrintDialog visualPrintDialogue = new VisualPrintDialog(MainGrid);
            visualPrintDialogue.ShowDialog(); 
        }

        /// <summary>
        /// Public entry point for printing, the same as Print_Click.
        /// </summary>
        public void ToPrint()
        {
            VisualPrintDialog visualPrintDialogue = new VisualPrintDialog(MainGrid);
            visualPrintDialogue.ShowDialog(); 
        }
        /// <summary>
        /// Saves without a dialog: syncs the checkbox flags, then calls the model view's
        /// parameterless SaveConfigFile, so the target is whatever that method uses.
        /// </summary>
        public void ToSaveConfigFile()
        {
            CheckBoxStatus();
            mp_ModelView.SaveConfigFile();
        }

        /// <summary>
        /// Exports MainGrid as a BMP file. The grid is rendered before the dialog opens, so the
        /// image shows its state at the moment of the call. The WPF SaveFileDialog returns a
        /// nullable bool, and only true counts as confirmation.
        /// </summary>
        public void SaveAsBmp()
        {
            BitmapSource image =  CreateBitmap(MainGrid, true);
            // Wraps the rendered bitmap in a single frame for the BMP encoder.
            BitmapFrame frame = BitmapFrame.Create(image);

            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(frame);

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "fedConfig";
            dlg.DefaultExt = ".bmp";
            dlg.Filter = "FED Config Bitmap (*.bmp)|*.bmp";
          
            bool? result = dlg.ShowDialog();  

            if (result == true)
            {
                string filename = dlg.FileName;

                // File.Create overwrites an existing file of the same name, and the using block
                // closes the stream after the encoder writes.
                using (FileStream locationStream = File.Create(filename))
                    encoder.Save(locationStream);

            }
        }

        /// <summary>
        /// Renders an element to a 96 DPI bitmap, in which one pixel equals one device-independent
        /// unit. For an element outside the visual tree, passing false for isInUiTree measures it
        /// with unlimited space and arranges it at its desired size, so ActualWidth and
        /// ActualHeight are set.
        /// </summary>
        public BitmapSource CreateBitmap(FrameworkElement element, bool isInUiTree)
        {
            if (!isInUiTree)
            {
                element.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                element.Arrange(new Rect(new System.Windows.Point(0, 0), element.DesiredSize));
            }
            // Sizes are rounded up, so an ActualWidth of 300.2 gives 301 pixels. A zero size
            // becomes 1, because RenderTargetBitmap needs positive dimensions.
            int width = (int)Math.Ceiling(element.ActualWidth);
            int height = (int)Math.Ceiling(element.ActualHeight);
            width = (width == 0) ? 1 : width;
            height = (height == 0) ? 1 : height;

            // PixelFormats.Default is one of the formats that RenderTargetBitmap accepts.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Default);
            // Draws the element and its children at their current layout.
            bitmap.Render(element);
            return bitmap;
        }
        /// <summary>
        /// Parses an integer and checks it against an inclusive range; for example, with 0 and 10,
        /// "10" passes and "11" fails with a message. Success also stores the value through
        /// IntValue, which raises PropertyChanged.
        /// </summary>
        private bool ValidateIntString(string s, int minLim, int maxLim)
        {
            int result = 0;
            bool boolResult = Int32.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Formate Error {0}", s));
                return false;
            }

            if ((result > maxLim) || (result < minLim))
            {
                MessageBox.Show(string.Format("Value must between {0}:{1}", minLim, maxLim));
                return false;
            }

            IntValue = result;

            return true;
        }

        /// <summary>
        /// Parse-only integer check used by the impulse-noise grid. It shows a message on failure
        /// and returns the parse result, with no range check and nothing stored.
        /// </summary>
        private bool ValidateIntString(string s)
        {
            int result = 0;
            bool boolResult = Int32.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Input Error !!! {0}", s));
            }
            return boolResult;
        }

        /// <summary>
        /// Returns the parsed integer when it is at most maxLim. For a parse failure or a value
        /// above the limit it shows a message and returns -9999. No lower bound is checked: with
        /// maxLim 40, "50" gives -9999 and "-5" gives -5.
        /// </summary>
        private int ValidateIntString(string s, int maxLim)
        {
            int result = 0;
            bool boolResult = Int32.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Invalid Format {0}", s));
                return -9999;
            }
            if (result > maxLim)
            {
                MessageBox.Show(string.Format("Value must be <= {0}", maxLim));
                return -9999;
            }

            return result;
        }

        /// <summary>
        /// Inclusive range check used by most grid handlers. float.TryParse follows the current
        /// culture, so the decimal separator depends on system settings. On success the value goes
        /// into floatValue directly, without raising PropertyChanged.
        /// </summary>
        private bool ValidateFloatString(string s, float minLim, float maxLim)
        {
            float result = 0;
            bool boolResult = float.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Invalid Format {0}", s));
                return false;
            }

            // For example, with 0 to 250, both 0 and 250 pass, while -0.1 and 250.1 fail.
            if ((result > maxLim) || (result < minLim))
            {
                MessageBox.Show(string.Format("Value must between {0}:{1}", minLim, maxLim));
                return false;
            }

            floatValue = result;

            return true;
        }

        /// <summary>
        /// Float check without a range. Null or empty text returns false silently, and other
        /// unparseable text shows a message.
        /// </summary>
        private bool ValidateFloatString(string s)
        {
            float result = 0;
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            bool boolResult = float.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format(" ERROR !!! {0}", s));
            }

            return boolResult;
        }

        /// <summary>
        /// Accepts a parsed value only when it is not below defaultvalue; for example, with 5, "5"
        /// and "7" pass and "4" fails.
        /// </summary>
        private bool ValidateLessThanOrEqualFloatString(string s, float defaultvalue)
        {
            float result = 0;
            bool boolResult = float.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Formate Error {0}", s));
                return false;
            }

            if (result < defaultvalue)
            {
                MessageBox.Show(string.Format("Value must be less or equal than {0}", defaultvalue));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts a parsed value only when it does not exceed defaultvalue; for example, with 5,
        /// "5" and "3" pass and "6" fails.
        /// </summary>
        private bool ValidateGreaterOrEqualFloatString(string s, float defaultvalue)
        {
            float result = 0;
            bool boolResult = float.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Formate Error {0}", s));
                return false;
            }

            if (result > defaultvalue)
            {
                MessageBox.Show(string.Format("Value must be less or equal than {0}", defaultvalue));
                return false;
            }

            return true;
        }
        /// <summary>
        /// One-sided check: with isMax true the value may not exceed limit, and with false it may
        /// not fall below it. Equality passes in both modes, so with a limit of 10, "10" is
        /// accepted either way.
        /// </summary>
        private bool ValidateFloatString(string s, float limit, bool isMax = true)
        {
            float result = 0;
            bool boolResult = float.TryParse(s, out result);

            if (!boolResult)
            {
                MessageBox.Show(string.Format("Formate Error {0}", s));
                return false;
            }

            if (isMax)
            {
                if (result > limit)
                {
                    MessageBox.Show(string.Format("Value must be less than {0}", limit));
                    return false;
                }

                return true;
            }

            if (result < limit)
            {
                MessageBox.Show(string.Format("Value must be greater than {0}", limit));
                return false;
            }

            return true;
        }

    }

}
