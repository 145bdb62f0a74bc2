/*
 * A WPF window that loads settings from an INI file into form controls, lets the user edit them,
 * checks them and writes them back to the same file. The constructor first fills the combo boxes
 * with their fixed choices. It then calls readINIfile, which fills the controls from the file, or
 * falls back to loadDefaultValues when the Interface/Logging key reads empty. setElementStates
 * then sets the volcomp file box to match the selected type. btnSave runs validateValues and, only
 * if every check passes, writes each key through IniFileHelper.WriteValue to the path in fileName
 * and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Linq;
using ReadWriteIniFile;

namespace Leitz_INI_editor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Path.GetFullPath resolves the bare name against the process's current directory when the
        /// window is constructed, so the file read and written is the one in the directory the
        /// program was started from; every read and write below uses this one path.
        /// </summary>
        string fileName = Path.GetFullPath("LeitzClient.INI");

        public MainWindow()
        {
            int i;
            // InitializeComponent creates the named controls, so it has to run before any item is
            // added or any value is loaded.
            InitializeComponent();

            // Items are boxed ints, not strings. loadDefaultValues selects by int, which matches
            // these items by value; readINIfile selects the item whose text the file holds.
            for (i = 1; i < 9; i++)
            {
                // The loop bound is exclusive, so the ports offered are 1 to 8.
                cmbController_SerialPort.Items.Add(i);
            }

            // Logging levels 0 to 10 inclusive, eleven items.
            for (i = 0; i < 11; i++)
            {
                cmbLoggingLevel.Items.Add(i);
            }

            // These items are strings, so a file value selects one only when its text matches
            // exactly, sign characters and letter case included.
            cmbProbeHead_WristOrientation.Items.Add("-Z-X");
            cmbProbeHead_WristOrientation.Items.Add("-Z-Y");
            cmbProbeHead_WristOrientation.Items.Add("-Z+X");
            cmbProbeHead_WristOrientation.Items.Add("-Z+Y");

            // Boxed ints: loadDefaultValues selects 180 by int value, and btnSave writes the
            // selected int back as text, for example "90".
            cmbProbeHead_SystemRotation.Items.Add(0);
            cmbProbeHead_SystemRotation.Items.Add(90);
            cmbProbeHead_SystemRotation.Items.Add(180);
            cmbProbeHead_SystemRotation.Items.Add(270);

            // The position of each type matters, because the INI key holds the index, not the
            // text: None is 0, DEA Windows 1, DEA DOS 2, BnS CT2 3 and BnS CT1 4. Reordering these
            // would change what existing files mean.
            cmbVolcomp_Type.Items.Add("None");
            cmbVolcomp_Type.Items.Add("DEA Windows");
            cmbVolcomp_Type.Items.Add("DEA DOS");
            cmbVolcomp_Type.Items.Add("BnS CT2");
            cmbVolcomp_Type.Items.Add("BnS CT1");

            // Must come after the items are added, since selecting from the file only finds an
            // item that is already in the box.
            readINIfile();

           // Called directly with null arguments, which the handler never reads, so the enabled
           // state of the file box matches the type that was just loaded.
           setElementStates(null, null);
        }


        /// <summary>
        /// The Logging key acts as the test for a usable file: when it reads empty, only the
        /// defaults are loaded and no other key is read. Otherwise every key is read in turn, and a
        /// missing text key leaves its text box empty.
        /// </summary>
        private void readINIfile()
        {
            string tgtString = "";
            // The final "" is the value passed to ReadValue as its default; the code treats an
            // empty result as a missing file or key.
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("Interface", "Logging", fileName, "");
            if (tgtString == "")
            {
                MessageBox.Show("Warning, valid INI File not found. Loading default settings into editor.", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                loadDefaultValues();
                return;
            }
            // Logging must be an integer from 0 to 10 to select its entry; any other value selects 8.
            selectItem(cmbLoggingLevel, tgtString, 8);
            // An empty CommPort becomes "1", which matches item 1. An unmatched value such as "9"
            // also falls back to 1.
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "CommPort", fileName, "");
            if (tgtString == "")
            {
                tgtString = "1";
            }
            selectItem(cmbController_SerialPort, tgtString, 1);
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "IP_Hostname", fileName, "");
            txtControllerAddress.Text = tgtString;

            // An empty type becomes "0", the None entry.
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "typeVolumeCompensation", fileName, "");
            if (tgtString == "")
            {
                tgtString = "0";
            }
            // The text is used directly as a zero-based index into the five volcomp items, not
            // matched by text; for example "2" selects DEA DOS.
            cmbVolcomp_Type.SelectedIndex = int.Parse(tgtString);
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "fileVolumeCompensation", fileName, "");
            txtVolcompFileName.Text = tgtString;

            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "SystemRotation", fileName, "");
            if (tgtString == "")
            {
                // An empty rotation becomes "0", which matches item 0, so a missing key selects 0
                // while an unmatched value such as "45" selects 180.
                tgtString = "0";
            }
            // The value must be 0, 90, 180 or 270 to match an item, else 180 is selected; btnSave
            // writes the int back as text.
            selectItem(cmbProbeHead_SystemRotation, tgtString, 180);
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "WristOrientation", fileName, "");
            if (tgtString == "")
            {
                // "0" matches none of the wrist items, so an empty key and an unknown value both
                // end on "-Z+Y".
                tgtString = "0";
            }
            selectItem(cmbProbeHead_WristOrientation, tgtString, "-Z+Y");

            string phType;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "IsMoveableHead", fileName, "");
            phType = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "PHType", fileName, "");
            // Fixed is chosen only when PHType is "0" and IsMoveableHead is "false" in any letter
            // case; every other pair chooses Manual first. The PH9 and PH10 checks below run
            // afterwards, so for PHType "9" with "True", Manual is checked and then PH9 is
            // checked.
            if (phType == "0" & tgtString.ToLower() == "false")
            {
                radProbeHead_Fixed.IsChecked = true;
            }
            else
            {
                radProbeHead_Manual.IsChecked = true;
            }
            // These follow the Fixed/Manual choice, so a PHType of 9 or 10 sets its own button
            // last.
            if (phType == "9")
            {
                radProbeHead_PH9.IsChecked = true;
            };
            if (phType == "10")
            {
                radProbeHead_PH10.IsChecked = true;
            };

            // Offsets are copied as raw text with no parsing; their format and range are checked
            // only by validateValues on save.
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Xoffset", fileName, "");
            txtProbeHead_ProbeOffsetX.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Yoffset", fileName, "");
            txtProbeHead_ProbeOffsetY.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Zoffset", fileName, "");
            txtProbeHead_ProbeOffsetZ.Text = tgtString;

            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CMM_Number", fileName, "");
            txtSystemParameters_CMMNumber.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "TouchSpeed", fileName, "");
            txtSystemParameters_TouchSpeed.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "MaxMoveSpeed", fileName, "");
            txtSystemParameters_MaxMoveSpeed.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "MaxRTSpeed", fileName, "");
            txtSystemParameters_MaxRTSpeed.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CircularMoves", fileName, "");
            // A box is checked only for "true" in any letter case; an empty or other value, such
            // as "1", leaves it unchecked. btnSave writes "True" or "False", which this test reads
            // back correctly.
            chkSystemParameters_CircularMoves.IsChecked = (tgtString.ToLower() == "true");
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "flyMoves", fileName, "");
            chkSystemParameters_FlyMoves.IsChecked = (tgtString.ToLower()  == "true");
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "TemperatureProbes", fileName, "");
            chkSystemParameters_TemperatureProbes.IsChecked = (tgtString.ToLower() == "true");
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "ScaleTemperatureCompensation", fileName, "");
            chkSystemParameters_ScaleTemperature.IsChecked = (tgtString.ToLower()  == "true");
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "temperatureProbeNumber", fileName, "");
            txtSystemParameters_TempProbeNumber.Text = tgtString;

            // Zero offsets are taken as raw text, like the probe offsets.
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Xoffset", fileName, "");
            txtZeroOffsetX.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Yoffset", fileName, "");
            txtZeroOffsetY.Text = tgtString;
            tgtString = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Zoffset", fileName, "");
            txtZeroOffsetZ.Text = tgtString;
        }

        /// <summary>
        /// Selects the item whose text is the file's value, or defaultItem where no item has that
        /// text, so that btnSave always finds a selection to write.
        /// </summary>
        private static void selectItem(ComboBox box, string value, object defaultItem)
        {
            box.SelectedItem = box.Items.Cast<object>().FirstOrDefault(item => item.ToString() == value) ?? defaultItem;
        }


        /// <summary>
        /// Fills the controls when readINIfile finds no usable file. The combo boxes are set by
        /// item value rather than by index, relying on the boxed ints and strings added in the
        /// constructor.
        /// </summary>
        private void loadDefaultValues()
        {
            // With no SelectedValuePath, SelectedValue is the item itself, so the int 8 selects
            // the boxed 8 by value.
            cmbLoggingLevel.SelectedValue = 8;
            cmbController_SerialPort.SelectedItem = 1;
            txtControllerAddress.Text = "80.128.0.2";
            radProbeHead_Fixed.IsChecked = true;
            cmbProbeHead_SystemRotation.SelectedItem = 180;
            cmbProbeHead_WristOrientation.SelectedItem = "-Z+Y";
            txtProbeHead_ProbeOffsetX.Text = "0.0";
            txtProbeHead_ProbeOffsetY.Text = "0.0";
            txtProbeHead_ProbeOffsetZ.Text = "-90.0";
            txtSystemParameters_CMMNumber.Text = "123457";
            txtSystemParameters_TouchSpeed.Text = "5.0";
            txtSystemParameters_MaxMoveSpeed.Text = "50.0";
            txtSystemParameters_MaxRTSpeed.Text = "1.0";
            chkSystemParameters_TemperatureProbes.IsChecked = false;
            chkSystemParameters_CircularMoves.IsChecked = false;
            txtSystemParameters_TempProbeNumber.Text = "1";
            // Index 0 is None, so setElementStates disables the file name box after the defaults
            // are loaded.
            cmbVolcomp_Type.SelectedIndex = 0;
            txtZeroOffsetX.Text = "0.0";
            txtZeroOffsetY.Text = "0.0";
            txtZeroOffsetZ.Text = "0.0";
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first bad one, showing a single
        /// warning and returning false, so btnSave writes nothing. Text that fails to parse is
        /// caught by a bare catch and gets a message without the range. Double.Parse follows the
        /// current culture, so the accepted decimal separator depends on system settings.
        /// </summary>
        private bool validateValues()
        {
            Double tempdbl = 0.0;
            int temp = 0;

            // validate the input parameters
            try
            {
                tempdbl = Double.Parse(txtProbeHead_ProbeOffsetX.Text);
                // Both ends are accepted: 200 passes and 200.1 fails, because the check only
                // rejects values below -200 or above 200.
                if (tempdbl < -200 | tempdbl > 200)
                {
                    MessageBox.Show("Invalid data entered for Probe Offset X (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Probe Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK,MessageBoxImage.Warning);
                return false;
            }
            try
            {
                tempdbl = Double.Parse(txtProbeHead_ProbeOffsetY.Text);
                if (tempdbl < -200 | tempdbl > 200)
                {
                    MessageBox.Show("Invalid data entered for Probe Offset Y (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Probe Offset Y", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            try
            {
                tempdbl = Double.Parse(txtProbeHead_ProbeOffsetZ.Text);
                if (tempdbl < -200 | tempdbl > 200)
                {
                    MessageBox.Show("Invalid data entered for Probe Offset Z (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Probe Offset Z", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            try
            {
                // Zero offsets only need to parse as numbers; any size is accepted.
                tempdbl = Double.Parse(txtZeroOffsetX.Text);
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Zero Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            try
            {
                tempdbl = Double.Parse(txtZeroOffsetY.Text);
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Zero Offset Y", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            try
            {
                tempdbl = Double.Parse(txtZeroOffsetZ.Text);
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Zero Offset Z", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            try
            {
                // The length is checked before parsing, so "12345" is rejected here, while
                // "012345" passes and parses to 12345. "-12345" is also six characters long; it
                // parses to -12345, and the check below rejects it.
                if (txtSystemParameters_CMMNumber.Text.Length != 6)
                {
                    MessageBox.Show("Invalid data entered for CMM Number (6 numeric digits)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                // The int result is stored in the double. Six characters cannot exceed 999999, so
                // only the zero-or-below half of the next test can fail.
                tempdbl = int.Parse(txtSystemParameters_CMMNumber.Text);
                if (tempdbl <= 0 | tempdbl > 999999)
                {
                    MessageBox.Show("Invalid data entered for CMM Number (6 numeric digits)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for CMM Number", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            try
            {
                tempdbl = Double.Parse(txtSystemParameters_MaxMoveSpeed.Text);
                // The range excludes 0 and includes 500: 0 fails, 0.5 passes and 500 passes.
                if (tempdbl <= 0 | tempdbl > 500)
                {
                    MessageBox.Show("Invalid data entered for Max Move Speed (>0 <500)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Max Move Speed", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            try
            {
                // Must be a whole number from 0 to 64 inclusive; "1.5" fails int.Parse and gets
                // the catch message.
                temp = int.Parse(txtSystemParameters_TempProbeNumber.Text);
                if (temp < 0 | temp > 64)
                {
                    MessageBox.Show("Invalid data entered for Temp Probe Number (=>0 <=64)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Temp Probe Number", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }


            try
            {
                tempdbl = Double.Parse(txtSystemParameters_MaxRTSpeed.Text);
                // 0.1 itself is rejected and 100 is accepted; the loaded default of 1.0 passes.
                if (tempdbl <= 0.1 | tempdbl > 100)
                {
                    MessageBox.Show("Invalid data entered for Max RT Speed (>0.1 <100)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Max RT Speed", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            // A file name is required only for a type other than None. Any non-empty text passes,
            // including spaces only.
            if (cmbVolcomp_Type.SelectedIndex != 0 && txtVolcompFileName.Text == "")
            {
                MessageBox.Show("Invalid data entered for Volcomp File Name", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;                
            }
            return true;
        }
        /// <summary>
        /// Closes without writing, so every edit made in the window is dropped.
        /// </summary>
        private void btnCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes only after validation passes. The Logging write is the only one whose result is
        /// checked: if it fails, a warning is shown and no other key is written. Later write
        /// failures are not reported.
        /// </summary>
        private void btnSave(object sender, RoutedEventArgs e)
        {
            if (!validateValues()) return; 

            // SelectedValue here is the boxed int, so level 8 is written as "8".
            if (!ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "Logging", cmbLoggingLevel.SelectedValue.ToString(), fileName))
            {
                MessageBox.Show("Warning, data not saved. Unable to write to file", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // IF_Ver is always written as the fixed "6.4" and is never read back by readINIfile.
            ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "IF_Ver", "6.4", fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "CommPort", cmbController_SerialPort.SelectedValue.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "IP_Hostname", txtControllerAddress.Text, fileName);
            // The index is written, matching readINIfile, which reads it back as an index.
            ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "typeVolumeCompensation", cmbVolcomp_Type.SelectedIndex.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "fileVolumeCompensation", txtVolcompFileName.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "SystemRotation", cmbProbeHead_SystemRotation.SelectedValue.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "WristOrientation", cmbProbeHead_WristOrientation.SelectedValue.ToString(), fileName);

            // The four buttons are tested separately, so any later checked button overwrites the
            // keys written by an earlier one. With one checked, the pairs written are False/0 for
            // Fixed, True/0 for Manual, True/9 and True/10, and readINIfile maps each pair back to
            // its button.
            if (radProbeHead_Fixed.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "False", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName);
            }
            if (radProbeHead_Manual.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName);
            }
            if (radProbeHead_PH9.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "9", fileName);
            }
            if (radProbeHead_PH10.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "10", fileName);
            }

            // Offsets and parameters are written as the text the user typed, not as the parsed
            // number, so the formatting is kept as entered.
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Xoffset", txtProbeHead_ProbeOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Yoffset", txtProbeHead_ProbeOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Zoffset", txtProbeHead_ProbeOffsetZ.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CMM_Number", txtSystemParameters_CMMNumber.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TouchSpeed", txtSystemParameters_TouchSpeed.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MaxMoveSpeed", txtSystemParameters_MaxMoveSpeed.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MaxRTSpeed", txtSystemParameters_MaxRTSpeed.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "temperatureProbeNumber", txtSystemParameters_TempProbeNumber.Text, fileName);


            // Each checkbox becomes "True" or "False"; readINIfile lowercases the value before
            // comparing, so the value survives a save and reload.
            if (chkSystemParameters_CircularMoves.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "False", fileName);
            }

            if (chkSystemParameters_FlyMoves.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "flyMoves", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "flyMoves", "False", fileName);
            }
            if (chkSystemParameters_TemperatureProbes.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "False", fileName);
            }

            if (chkSystemParameters_ScaleTemperature.IsChecked.Value)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "ScaleTemperatureCompensation", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "ScaleTemperatureCompensation", "False", fileName);
            }

            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Xoffset", txtZeroOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Yoffset", txtZeroOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Zoffset", txtZeroOffsetZ.Text, fileName);

            // Reached only after validation and the Logging write succeed; the window then closes.
            MessageBox.Show("INI File Saved", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Close();
        }

        /// <summary>
        /// Takes the event-handler signature but ignores both arguments, which is why the
        /// constructor can call it with nulls.
        /// </summary>
        private void setElementStates(object sender, RoutedEventArgs e)
        {
            // The volcomp file name is only needed, and only editable, for a type other than None.
            txtVolcompFileName.IsEnabled = (cmbVolcomp_Type.SelectedIndex != 0);
        }
    }
}
