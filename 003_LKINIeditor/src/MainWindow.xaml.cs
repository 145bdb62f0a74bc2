/*
 * Edits an INI settings file through a WPF form: the constructor fills the selection lists and
 * then loads values, either from the file or from hard-coded defaults when no usable file is
 * found. btnSave checks the form with validateValues, writes each key back to the same path and
 * closes the window. setElementStates enables the three zero-offset boxes only while automatic
 * zero offset is unchecked. All reads and writes go through ReadWriteIniFile.IniFileHelper with
 * section and key names that must match between readINIfile and btnSave.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Linq;

namespace LK_INI_editor
{
    /// <summary>
    /// Application to create an LK INI file.
    /// </summary>
    public partial class MainWindow : Window
    
    {
        /// <summary>
        /// Path.GetFullPath resolves the name against the current working directory when the window
        /// is created, so the file read and the file saved are both in whatever directory the
        /// process was started from.
        /// </summary>
        string fileName = System.IO.Path.GetFullPath("LKClient.INI");

        /// <summary>
        /// Add selections to the control selection boxes before initializing the window.
        /// </summary>
        public MainWindow()
        {
 
            // Only used as the loop counter for the logging levels.
            int i = 0;

            // The combo boxes must be filled after InitializeComponent creates them and before
            // readINIfile, because selectItem and the default loader can only select entries that
            // already exist.
            InitializeComponent();
            // Selection list for controller types
            cmbControllerType.Items.Add("LK2000, LK2000P" );
            // readINIfile and btnSave identify the controller by position: index 0 is this first
            // entry and index 1 is Autodetect.
            cmbControllerType.Items.Add("Autodetect");
            // Adds the integers 0 to 10 as items; selectItem later matches them through ToString,
            // so a file value of "8" finds the item 8.
            for (i = 0; i < 11; i++)
                {
                // Items are boxed ints, not strings, so btnSave writes them back with ToString.
                cmbLoggingLevel.Items.Add(i);
                }
            // Selection list entries for wrist orientation
            cmbProbeHead_WristOrientation.Items.Add("-Z-X");
            cmbProbeHead_WristOrientation.Items.Add("-Z-Y");
            cmbProbeHead_WristOrientation.Items.Add("-Z+X");
            cmbProbeHead_WristOrientation.Items.Add("-Z+Y");

            // Selection list entries for probe heading rotations in system orientation
            cmbProbeHead_SystemRotation.Items.Add(0);
            cmbProbeHead_SystemRotation.Items.Add(90);
            cmbProbeHead_SystemRotation.Items.Add(180);
            cmbProbeHead_SystemRotation.Items.Add(270);


            // The box stays disabled, but its value is still read from the file and written on
            // save.
            chkSystemParameters_TemperatureProbes.IsEnabled = false;  // For the time being.
            // readINIfile must run before setElementStates so that the enabled state of the
            // zero-offset boxes follows the loaded checkbox value.
            readINIfile();
            // Null sender and event arguments are passed because setElementStates reads neither.
            setElementStates(null, null);

        }

        /// <summary>
        /// Read the ini file and assign the values to their respective control elements.
        /// </summary>
        private void readINIfile()
        {
            string temp = "";

            // An empty Logging value is taken to mean there is no usable file, whether the file or
            // only this key is absent.
            temp = ReadWriteIniFile.IniFileHelper.ReadValue("Interface", "Logging", fileName, "");
            if (temp == "")   // File not found
            {
                System.Windows.MessageBox.Show("Warning, valid INI File not found. Loading default settings into editor.", "TALTANIX INI File Creator", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                // Defaults replace every field, and no other key is read, so values from a file
                // lacking Logging are ignored.
                loadDefaultValues();
                return;
            }
            // Only 0 to 10 select their entry; any other value selects 8.
            selectItem(cmbLoggingLevel, temp, 8);
            // Only "lk2000", in any letter case, selects the first entry; an empty or other value
            // selects Autodetect.
            temp = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "controllerType", fileName, "");
            if (temp.ToLower() == "lk2000") cmbControllerType.SelectedIndex = 0;
            else cmbControllerType.SelectedIndex = 1;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "typeVolumeCompensation", fileName, "");
            // Booleans compare in lower case so the "True"/"False" written by btnSave read back
            // correctly.
            if (temp.ToLower() == "true") chkSystemParameters_UseLKVolcomp.IsChecked=true;
            else chkSystemParameters_UseLKVolcomp.IsChecked=false;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "SystemRotation", fileName, "");
            // A missing rotation falls back to 0, the first entry; one that matches no entry to 270.
            if(temp=="") temp="0";
            selectItem(cmbProbeHead_SystemRotation, temp, 270);

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "WristOrientation", fileName, "");
            // A missing wrist orientation becomes "0", which matches none of the four entries, so
            // "-Z+X" is selected, as for any other value that matches none.
            if (temp == "") temp = "0";
            selectItem(cmbProbeHead_WristOrientation, temp, "-Z+X");

            string isMoveableHead = "";
            string phType = "";
            // The two keys are read together because the radio choice depends on both.
            isMoveableHead = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "IsMoveableHead", fileName, "");
            phType = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "PHType", fileName, "");
            // Fixed needs PHType "0" and IsMoveableHead "false"; for example, both keys missing
            // selects Manual.
            if (phType == "0" && isMoveableHead.ToLower() == "false") { radProbeHead_Fixed.IsChecked=true; }
            else { radProbeHead_Manual.IsChecked=true; }
            // These checks run after the Fixed/Manual choice, so PHType "9" or "10" is the last
            // radio button set.
            if (phType == "9")  { radProbeHead_PH9.IsChecked=true; }
            if (phType == "10") { radProbeHead_PH10.IsChecked=true; }

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Xoffset", fileName, "");
            // Offsets are copied as raw text; they are parsed only when saving.
            txtProbeHead_ProbeOffsetX.Text = temp;
            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Yoffset", fileName, "");
            txtProbeHead_ProbeOffsetY.Text = temp;
            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Zoffset", fileName, "");
            txtProbeHead_ProbeOffsetZ.Text = temp;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CMM_Number", fileName, "");
            txtSystemParameters_CMMNumber.Text = temp;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CircularMoves", fileName, "");
            if (temp.ToLower() == "true") chkSystemParameters_CircularMoves.IsChecked=true;
            else chkSystemParameters_CircularMoves.IsChecked=false;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "TemperatureProbes", fileName, "");
            if (temp.ToLower() == "true") chkSystemParameters_TemperatureProbes.IsChecked=true;
            else chkSystemParameters_TemperatureProbes.IsChecked=false;

        
          temp = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "MachineType", fileName, "");
          
          // Each of the six machine types is set from the same value, checked only when the value
          // is its number 1 to 6; any other value leaves all six unchecked.
          if (temp == "1") radMachineType_BR.IsChecked=true;
          else radMachineType_BR.IsChecked=false;
          if (temp == "2") radMachineType_UF.IsChecked=true;
          else radMachineType_UF.IsChecked=false;
          if (temp == "3") radMachineType_PX.IsChecked=true;
          else radMachineType_PX.IsChecked=false;
          if (temp == "4") radMachineType_MX.IsChecked=true;
          else radMachineType_MX.IsChecked=false;
          if (temp == "5") radMachineType_PY.IsChecked=true;
          else radMachineType_PY.IsChecked=false;
          if (temp == "6") radMachineType_MY.IsChecked=true;
          else radMachineType_MY.IsChecked=false;
          
            

            // Only "true" in any case turns automatic zero offset on; an empty value turns it off.
            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "automatic", fileName, "");
            if (temp.ToLower() == "true") chkZeroOffset.IsChecked=true;
            else chkZeroOffset.IsChecked=false;
           
           // The zero offsets are loaded even when automatic is on, so their text survives a save.
           temp = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Xoffset", fileName, "");
           txtZeroOffsetX.Text = temp;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Yoffset", fileName, "");
            txtZeroOffsetY.Text = temp;

            temp = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Zoffset", fileName, "");
            txtZeroOffsetZ.Text = temp;



        }

        /// <summary>
        /// Select the item whose text is the file's value, or defaultItem where no item has that
        /// text, so that btnSave always finds a selection to write.
        /// </summary>
        private static void selectItem(ComboBox box, string value, object defaultItem)
        {
            // Matching uses ToString, so string and int items both match file text; where no item
            // matches, FirstOrDefault gives null and the default item is used.
            box.SelectedItem = box.Items.Cast<object>().FirstOrDefault(item => item.ToString() == value) ?? defaultItem;
        }

        /// <summary>
        /// Assign default values to their control elements.
        /// </summary>
        private void loadDefaultValues()
        {
     
            // Default values are hard coded here.  

            cmbLoggingLevel.SelectedValue = 8;
            // Several defaults match the fallbacks in readINIfile, such as rotation 270 and wrist
            // "-Z+X", so a missing file and unmatched values lead to the same selections.
            radProbeHead_Fixed.IsChecked = true;
            cmbProbeHead_SystemRotation.SelectedItem = 270;
            cmbProbeHead_WristOrientation.SelectedItem = "-Z+X";
            txtProbeHead_ProbeOffsetX.Text = "0.0";
            txtProbeHead_ProbeOffsetY.Text = "0.0";
            txtProbeHead_ProbeOffsetZ.Text = "-90.0";
            txtSystemParameters_CMMNumber.Text = "123456";
            chkSystemParameters_TemperatureProbes.IsChecked = false;
            chkSystemParameters_CircularMoves.IsChecked = false;
            // Index 1 is Autodetect.
            cmbControllerType.SelectedIndex = 1;
            chkSystemParameters_UseLKVolcomp.IsChecked = true;
            // Automatic zero offset is on by default, so setElementStates disables the zero-offset
            // boxes after loading.
            chkZeroOffset.IsChecked = true;
            txtZeroOffsetX.Text = "0.0";
            txtZeroOffsetY.Text = "0.0";
            txtZeroOffsetZ.Text = "0.0";
            radMachineType_BR.IsChecked = true;

        }

        /// <summary>
        /// Validate the values for probe offset, zero offset and cmm number.
        /// </summary>
        /// <returns>True if all values are valid.</returns>
        private bool validateValues()
        {
            // Holds each parsed number only for its range check.
            double junk = 0;
            try
            {
                // Double.Parse uses the current culture, so the decimal separator accepted depends
                // on the system settings; an empty box throws and fails the check.
                junk = Double.Parse(txtProbeHead_ProbeOffsetX.Text);
                // The bounds are inclusive: -200 and 200 pass, 200.1 fails; the first failing
                // field shows its message and stops validation.
                if (junk < -200 | junk > 200) { MessageBox.Show("Invalid data entered for Probe Offset X (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);; return false; }

            }
            catch { MessageBox.Show("Invalid data entered for Probe Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }
            try
            {
                junk = Double.Parse(txtProbeHead_ProbeOffsetY.Text);
                if (junk < -200 | junk > 200) { MessageBox.Show("Invalid data entered for Probe Offset Y (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }

            }
            catch { MessageBox.Show("Invalid data entered for Probe Offset Y", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }
            try
            {
                junk = Double.Parse(txtProbeHead_ProbeOffsetZ.Text);
                if (junk < -200 | junk > 200) { MessageBox.Show("Invalid data entered for Probe Offset Z (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }

            }
            catch { MessageBox.Show("Invalid data entered for Probe Offset Z", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }

            // Zero offsets are parsed only when automatic is off, and no range is enforced on
            // them.
            if (chkZeroOffset.IsChecked == false)
            {
                try
                {
                    junk = Double.Parse(txtZeroOffsetX.Text);
                }
                catch { MessageBox.Show("Invalid data entered for Zero Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }
                try
                {
                    junk = Double.Parse(txtZeroOffsetY.Text);
                }
                catch { MessageBox.Show("Invalid data entered for Zero Offset Y", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }
                try
                {
                    junk = Double.Parse(txtZeroOffsetZ.Text);
                }
                catch { MessageBox.Show("Invalid data entered for Zero Offset Z", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }

            }

            try
            {
                // The length check runs first, so "12345" fails here without being parsed.
                if (txtSystemParameters_CMMNumber.Text.Length != 6) 
                {
                    MessageBox.Show("Invalid data entered for CMM Number (6 numeric digits)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); 
                    return false; 
                }


                // A six-character text such as "000000" parses to 0 and is then rejected by the
                // test below; a non-numeric text throws and reaches the catch.
                junk = int.Parse(txtSystemParameters_CMMNumber.Text);
                if (junk <= 0 | junk > 999999) { MessageBox.Show("Invalid data entered for CMM Number (6 numeric digits)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }

            }
            catch { MessageBox.Show("Invalid data entered for CMM Number", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning); return false; }


            // Reached only when every check above passed.
            return true;
        }
        /// <summary>
        /// Button events for cancel and save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel(object sender, RoutedEventArgs e) { Close(); }

        /// <summary>
        /// Saves the form: validation first, then the Logging key as a write test, then every other
        /// key, then closes the window.
        /// </summary>
        private void btnSave(object sender, RoutedEventArgs e)
        {
            // validateValues has already shown a message for the first bad field.
            if (!validateValues()) return; // Just exit if errors

            // Write out the values

            if (!ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "Logging",cmbLoggingLevel.SelectedValue.ToString(), fileName))
                {
                // If this first write fails, the method returns before any other key is written
                // and the window stays open.
                MessageBox.Show("Warning, data not saved. Unable to write to file", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
                }
          // All ini files have a version.
            ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "IF_Ver", "6.4", fileName);

            // The controller is written by index, so the text written differs from the item text
            // shown in the list.
            if (cmbControllerType.SelectedIndex == 0)
              ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "controllerType", "LK2000", fileName);
            else
              ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "controllerType", "AutoDetect", fileName);

            if (chkSystemParameters_UseLKVolcomp.IsChecked == true) 
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "typeVolumeCompensation", "True", fileName);
            else
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "typeVolumeCompensation", "False", fileName);

            // These SelectedValue calls rely on a selection existing, which readINIfile and
            // loadDefaultValues both set.
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "SystemRotation", cmbProbeHead_SystemRotation.SelectedValue.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "WristOrientation", cmbProbeHead_WristOrientation.SelectedValue.ToString(), fileName);

            // Each of the four head choices writes both IsMoveableHead and PHType, matching the
            // pairs readINIfile tests; for example, PH9 writes "True" and "9".
            if (radProbeHead_Fixed.IsChecked == true) { ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "False", fileName); ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName); }
            if (radProbeHead_Manual.IsChecked == true) { ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName); ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName); }
            if (radProbeHead_PH9.IsChecked == true) { ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName); ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "9", fileName); }
            if (radProbeHead_PH10.IsChecked == true) { ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName); ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "10", fileName); }           

            // Offsets are written as the text typed, in the form validateValues accepted.
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Xoffset", txtProbeHead_ProbeOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Yoffset", txtProbeHead_ProbeOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Zoffset", txtProbeHead_ProbeOffsetZ.Text, fileName);

            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CMM_Number", txtSystemParameters_CMMNumber.Text, fileName);


            if (chkSystemParameters_CircularMoves.IsChecked == true) 
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "True", fileName);
            else 
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "False", fileName);

            // Saved even though its checkbox is disabled, so the value loaded from the file is
            // written back.
            if (chkSystemParameters_TemperatureProbes.IsChecked == true)
               ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "True", fileName);
            else
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "False", fileName);

            // Writes the number 1 to 6 of whichever machine type is checked; readINIfile maps the
            // same numbers back.
            if (radMachineType_BR.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "1", fileName);
            if (radMachineType_UF.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "2", fileName);
            if (radMachineType_PX.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "3", fileName);
            if (radMachineType_MX.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "4", fileName);
            if (radMachineType_PY.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "5", fileName);
            if (radMachineType_MY.IsChecked == true) ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "6", fileName);

            

            // Written in lower case; readINIfile compares in lower case either way.
            if (chkZeroOffset.IsChecked == true)
              ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "automatic", "true", fileName);
            else
              ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "automatic", "false", fileName);

            // Written whether or not automatic is on; when it is on, this text was not validated.
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Xoffset", txtZeroOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Yoffset", txtZeroOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Zoffset", txtZeroOffsetZ.Text, fileName);

            // Closing follows the confirmation, so a successful save ends the editor.
            MessageBox.Show("INI File Saved", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }
        /// <summary>
        /// Enable or disable control elements as appropriate based on other check boxes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setElementStates(object sender, RoutedEventArgs e)
        {
            // Boxes are disabled while automatic zero offset is on, matching validateValues, which
            // skips them in that case.
            if (chkZeroOffset.IsChecked == true)
            {
                txtZeroOffsetX.IsEnabled = false;
                txtZeroOffsetY.IsEnabled = false;
                txtZeroOffsetZ.IsEnabled = false;
            }
            else
            {
                txtZeroOffsetX.IsEnabled = true;
                txtZeroOffsetY.IsEnabled = true;
                txtZeroOffsetZ.IsEnabled = true;
            
            }

        }
    }

    
}
