/*
 * Edits the MitutoyoClient.INI file through a WPF form. The constructor fills the combo boxes with
 * their fixed choices. It then calls readINIfile, which copies each key into a control, or falls
 * back to loadDefaultValues when Interface/Logging is empty. setElementStates then enables or
 * disables controls to match the chosen options. On save, validateValues must pass before btnSave
 * writes every control back to its section and key through ReadWriteIniFile.IniFileHelper and
 * closes the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Mitutoyo_INI_editor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Resolved once, when the window is constructed, against the process's current directory;
        /// every read and write then uses this absolute path.
        /// </summary>
        string fileName = System.IO.Path.GetFullPath("MitutoyoClient.INI");

        public MainWindow()
        {
            InitializeComponent();

            // Items are boxed ints, so SelectedItem and SelectedValue match by int equality.
            // Reading "9600" selects the item at index 5, and a rate outside this list selects
            // 9600, as loadDefaultValues does.
            cmbProbeHead_BaudRate.Items.Add(300);               //   0
            cmbProbeHead_BaudRate.Items.Add(600);               //   1
            cmbProbeHead_BaudRate.Items.Add(1200);              //   2
            cmbProbeHead_BaudRate.Items.Add(2400);              //   3
            cmbProbeHead_BaudRate.Items.Add(4800);              //   4
            cmbProbeHead_BaudRate.Items.Add(9600);              //   5
            cmbProbeHead_BaudRate.Items.Add(19200);             //   6

            // GPIB address choices are 1 to 30, so a stored 0 or 31 matches no item and selectItem
            // falls back to its default.
            for (int x = 1; x < 31; x++){
                cmbGPIBAddress.Items.Add(x);
                cmbProbeHead_GPIBAddress.Items.Add(x);
            }

            // Logging levels 0 to 10.
            for (int x = 0; x < 11; x++){
                cmbLoggingLevel.Items.Add(x);
            }

            // These items are strings, so the stored WristOrientation text must match one of them
            // exactly to be selected; otherwise "-Z-Y" is.
            cmbProbeHead_WristOrientation.Items.Add("-Z-X");
            cmbProbeHead_WristOrientation.Items.Add("-Z-Y");
            cmbProbeHead_WristOrientation.Items.Add("-Z+X");
            cmbProbeHead_WristOrientation.Items.Add("-Z+Y");

            // Rotation items are ints, matched against the file value's text.
            cmbProbeHead_SystemRotation.Items.Add(0);
            cmbProbeHead_SystemRotation.Items.Add(90);
            cmbProbeHead_SystemRotation.Items.Add(180);
            cmbProbeHead_SystemRotation.Items.Add(270);

            readINIfile();
            // Runs after the read so that enabled states reflect the loaded radios and check
            // boxes; the null arguments are fine because the method never reads them.
            setElementStates(null, null);

        }

        /// <summary>
        /// Reads each key with an empty-string default and maps it onto a control. Text boxes
        /// receive the raw text unchecked, since validateValues only runs on save. Radio groups are
        /// set by comparing the text, so a value matching no option leaves all radios of that group
        /// unchecked.
        /// </summary>
        private void readINIfile()
        {
            string tmpStr = "";

            // An empty Logging value is taken as a missing or unusable file. A file that exists
            // but lacks only this key is therefore also replaced by defaults in the editor, and
            // none of its other keys are read.
            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("Interface", "Logging", fileName, "");
            if (tmpStr == "")
            {
                MessageBox.Show("Warning, valid INI File not found. Loading default settings into editor.", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                loadDefaultValues();
                return;
            }
            // A level outside 0 to 10, such as "12", selects 8.
            selectItem(cmbLoggingLevel, tmpStr, 8);
            
            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "controllerType", fileName, "");
            // Compared lowercased, so "UCxxx" and "ucxxx" both match; any other text leaves both
            // radios unchecked, and btnSave then writes GPIB.
            radControllerUC.IsChecked = ((tmpStr.ToLower() == "ucxxx"));
            radControllerGPIB.IsChecked = ((tmpStr.ToLower() == "gpib"));

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "ProtectedUC", fileName, "");            
            // Only a case-insensitive "true" checks the box; empty or other text leaves it
            // unchecked.
            chkProtectedUC.IsChecked = (tmpStr.ToLower() == "true");

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("CMM", "GPIBAddress", fileName, "");
            if (tmpStr == "")
            {
                // Empty becomes "0", which is not among the 1 to 30 items, so the box falls back
                // to 15.
                tmpStr = "0";
            }            
            selectItem(cmbGPIBAddress, tmpStr, 15);
                        
            // Lowercased like controllerType; any other text leaves both port radios unchecked.
            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "portType", fileName, "");
            radProbeHead_RS232.IsChecked = (tmpStr.ToLower()=="rs232");
            radProbeHead_GPIB.IsChecked = (tmpStr.ToLower() == "gpib");

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "BaudRate", fileName, "");
            if (tmpStr == "")
            {
                // As with the addresses, "0" matches no rate, so 9600 is chosen.
                tmpStr = "0";
            }            
            selectItem(cmbProbeHead_BaudRate, tmpStr, 9600);

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "GPIBAddress", fileName, "");
            if (tmpStr == "")
            {
                // "0" matches no address here, so the box falls back to 4.
                tmpStr = "0";
            }            
            selectItem(cmbProbeHead_GPIBAddress, tmpStr, 4);

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "SystemRotation", fileName, "");            
            if (tmpStr == "")
            {
                // Unlike the other boxes, "0" does match an item here. An empty SystemRotation
                // therefore selects 0 rather than 180; only an unlisted value such as "45" falls
                // back to 180.
                tmpStr = "0";
            }
            selectItem(cmbProbeHead_SystemRotation, tmpStr, 180);

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "WristOrientation", fileName, "");            
            if (tmpStr == "")
            {
                // "0" matches none of the orientation strings, so an empty value selects "-Z-Y".
                tmpStr = "0";
            }
            selectItem(cmbProbeHead_WristOrientation, tmpStr, "-Z-Y");

            string isMoveableHead = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "IsMoveableHead", fileName, "");
            string phType = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeHead", "PHType", fileName, "");

            // PHType is compared exactly while IsMoveableHead is lowercased. PHType "0" with
            // "False" checks Fixed; PHType "0" with "True", or an empty PHType, checks Manual.
            // PHType "9" also checks Manual first and then PH9 below, so Manual is set before the
            // PH9 and PH10 tests run.
            if ((phType == "0") && (isMoveableHead.ToLower()=="false"))
            {
                radProbeHead_Fixed.IsChecked = true;
            }
            else
            {
                radProbeHead_Manual.IsChecked = true;
            }
            if (phType == "9")
            {
                radProbeHead_PH9.IsChecked = true;
            }
            if (phType == "10")
            {
                radProbeHead_PH10.IsChecked = true;
            }

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Xoffset", fileName, "");
            // A missing key leaves the box empty, which validateValues rejects on save because an
            // empty string does not parse as a number.
            txtProbeHead_ProbeOffsetX.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Yoffset", fileName, "");
            txtProbeHead_ProbeOffsetY.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ProbeOffset", "Zoffset", fileName, "");
            txtProbeHead_ProbeOffsetZ.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "TouchSpeed", fileName, "");
            txtSystemParameters_TouchSpeed.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "MaxMoveSpeed", fileName, "");
            txtSystemParameters_MaxMoveSpeed.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CMM_Number", fileName, "");
            txtSystemParameters_CMMNumber.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "CircularMoves", fileName, "");
            chkSystemParameters_CircularMoves.IsChecked = (tmpStr.ToLower() == "true");

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "TemperatureProbes", fileName, "");
            chkSystemParameters_TemperatureProbes.IsChecked = (tmpStr.ToLower() == "true");

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("System Parameters", "MachineType", fileName, "");
            // Values 1 to 6 each check one radio; any other value checks none, and btnSave then
            // writes no MachineType key at all.
            radMachineType_BR.IsChecked = (tmpStr == "1");
            radMachineType_UF.IsChecked = (tmpStr == "2");
            radMachineType_PX.IsChecked = (tmpStr == "3");
            radMachineType_MX.IsChecked = (tmpStr == "4");
            radMachineType_PY.IsChecked = (tmpStr == "5");
            radMachineType_MY.IsChecked = (tmpStr == "6");

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "automatic", fileName, "");
            // Case-insensitive, matching the lowercase "true" that btnSave writes.
            if (tmpStr.ToLower() == "true")
            {
                chkZeroOffset.IsChecked = true;
            }
            else
            {
                chkZeroOffset.IsChecked = false;
            }

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Xoffset", fileName, "");
            txtZeroOffsetX.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Yoffset", fileName, "");
            txtZeroOffsetY.Text = tmpStr;

            tmpStr = ReadWriteIniFile.IniFileHelper.ReadValue("ZeroOffset", "Zoffset", fileName, "");
            txtZeroOffsetZ.Text = tmpStr;
            
        }

        /// <summary>
        /// Selects the item whose text is the file's value, or defaultItem where no item has that
        /// text, so that btnSave always finds a selection to write.
        /// </summary>
        private static void selectItem(ComboBox box, string value, object defaultItem)
        {
            // FirstOrDefault returns null when nothing matches, and ?? then substitutes
            // defaultItem. ToString on a boxed int gives its plain decimal text, so "9600" matches
            // the item 9600 but "09600" does not.
            box.SelectedItem = box.Items.Cast<object>().FirstOrDefault(item => item.ToString() == value) ?? defaultItem;
        }

        /// <summary>
        /// Only the controller, probe head type, port and machine type radios get a checked choice
        /// here; the other radios keep their state from the XAML. Zero offset is set to automatic,
        /// so its three boxes start disabled.
        /// </summary>
        private void loadDefaultValues()
        {
            radControllerUC.IsChecked = true;
            chkProtectedUC.IsChecked = false;
            cmbGPIBAddress.SelectedValue = 15;
            cmbLoggingLevel.SelectedValue = 8;
            radProbeHead_Fixed.IsChecked = true;
            radProbeHead_RS232.IsChecked = true;
            cmbProbeHead_BaudRate.SelectedItem = 9600;
            cmbProbeHead_GPIBAddress.SelectedItem = 4;
            cmbProbeHead_SystemRotation.SelectedItem = 180;
            cmbProbeHead_WristOrientation.SelectedItem = "-Z-Y";
            txtProbeHead_ProbeOffsetX.Text = "0.0";
            txtProbeHead_ProbeOffsetY.Text = "0.0";
            txtProbeHead_ProbeOffsetZ.Text = "-90.0";
            txtSystemParameters_TouchSpeed.Text = "5.0";
            txtSystemParameters_MaxMoveSpeed.Text = "50.0";
            txtSystemParameters_CMMNumber.Text = "123456";
            chkSystemParameters_TemperatureProbes.IsChecked = false;
            chkSystemParameters_CircularMoves.IsChecked = false;
            chkZeroOffset.IsChecked = true;
            txtZeroOffsetX.Text = "0.0";
            txtZeroOffsetY.Text = "0.0";
            txtZeroOffsetZ.Text = "0.0";
            radMachineType_BR.IsChecked = true;
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure with one warning, so
        /// the user sees only the earliest problem. A parse exception lands in the catch and shows
        /// a generic message, while a range failure shows the bounds. tmpDbl only carries each
        /// parsed value into its range test.
        /// </summary>
        private bool validateValues()
        {
            double tmpDbl=0.0;

            try
            {
                // double.Parse follows the current culture's number format, so which decimal
                // separator is accepted depends on the machine's settings.
                tmpDbl = double.Parse(txtProbeHead_ProbeOffsetX.Text);
                // Bounds are inclusive: -200 and 200 pass, while -200.1 fails. The single |
                // evaluates both comparisons and gives the same result as ||.
                if (tmpDbl<-200.0 | tmpDbl>200.0)
                {
                    MessageBox.Show("Invalid data entered for Probe Offset X (>-200 <200)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }                
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Probe Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            try
            {
                tmpDbl = double.Parse(txtProbeHead_ProbeOffsetY.Text);
                if (tmpDbl < -200.0 | tmpDbl > 200.0)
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
                tmpDbl = double.Parse(txtProbeHead_ProbeOffsetZ.Text);
                if (tmpDbl < -200.0 | tmpDbl > 200.0)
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

            // Manual zero offsets are only checked for being numbers, with no range. When
            // automatic is on, these boxes are not checked at all, yet btnSave still writes their
            // text.
            if (!(bool)chkZeroOffset.IsChecked)
            {
                try
                {
                    tmpDbl = double.Parse(txtZeroOffsetX.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid data entered for Zero Offset X", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                try
                {
                    tmpDbl = double.Parse(txtZeroOffsetY.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid data entered for Zero Offset Y", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                try
                {
                    tmpDbl = double.Parse(txtZeroOffsetZ.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid data entered for Zero Offset Z", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }

            try
            {
                tmpDbl = double.Parse(txtSystemParameters_TouchSpeed.Text);
                // Accepts values above 0 up to and including 15: 0 fails, 15 passes and 15.5
                // fails.
                if (tmpDbl<=0.0 | tmpDbl>15.0)
                {
                    MessageBox.Show("Invalid data entered for Touch Speed (>0 <15)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid data entered for Touch Speed", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            try
            {
                tmpDbl = double.Parse(txtSystemParameters_MaxMoveSpeed.Text);
                // Same shape, with an inclusive upper bound of 500.
                if (tmpDbl<=0.0 | tmpDbl>500.0)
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
                // Length is tested before parsing, so "12345" fails here with the digit message.
                // "012345" passes both tests as 12345, "000000" parses to 0 and fails the range
                // test, and "12a456" throws and gets the generic message.
                if (txtSystemParameters_CMMNumber.Text.Length != 6)
                {
                    MessageBox.Show("Invalid data entered for CMM Number (6 numeric digits)", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                // The int is widened to double for the range test. With exactly six characters the
                // upper bound cannot be exceeded, so in practice this test rejects zero and
                // negatives such as "-12345".
                tmpDbl = int.Parse(txtSystemParameters_CMMNumber.Text);
                if (tmpDbl<=0.0 | tmpDbl>999999.0)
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
            return true;
        }

        private void btnCancel(object sender, RoutedEventArgs e)
        {
            // Closes without writing anything, so any edits in the form are dropped.
            Close();
        }

        private void btnSave(object sender, RoutedEventArgs e)
        {
            // Nothing is written unless every field passes, so a rejected save leaves the file as
            // it was and the window open for correction.
            if (!validateValues())
            {
                return;
            }

            //use SelectedValue when getting the value from a ComboBox if the item is not a plain string
            if (!ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "Logging", cmbLoggingLevel.SelectedValue.ToString(), fileName))
            {
                // Only the Logging write's result is tested. On failure nothing else is written
                // and the window stays open; the later writes ignore their return values.
                MessageBox.Show("Warning, data not saved. Unable to write to file", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // IF_Ver is always written as the fixed text "6.4"; no control sets it.
            ReadWriteIniFile.IniFileHelper.WriteValue("Interface", "IF_Ver", "6.4", fileName);

            // If neither controller radio is checked, as after reading an unknown controllerType,
            // the else branch writes GPIB.
            if ((bool)radControllerUC.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "controllerType", "UCxxx", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "controllerType", "GPIB", fileName);
            }
            
            // Written as "True" or "False"; readINIfile lowercases before comparing, so the
            // capitals read back correctly.
            if ((bool)chkProtectedUC.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "ProtectedUC", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "ProtectedUC", "False", fileName);
            }
            // Written even while the box is disabled for a UCxxx controller, so the selected or
            // default address stays in the file.
            ReadWriteIniFile.IniFileHelper.WriteValue("CMM", "GPIBAddress", cmbGPIBAddress.SelectedValue.ToString(), fileName);


            // Anything other than RS232 being checked, including neither port radio, writes GPIB.
            if ((bool)radProbeHead_RS232.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "portType", "RS232", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "portType", "GPIB", fileName);
            }
            // Disabled boxes are still written, so a Fixed or Manual head still gets a BaudRate
            // and a GPIBAddress.
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "BaudRate", cmbProbeHead_BaudRate.SelectedValue.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "GPIBAddress", cmbProbeHead_GPIBAddress.SelectedValue.ToString(), fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "SystemRotation", cmbProbeHead_SystemRotation.SelectedValue.ToString(), fileName);
            // SelectedValue here is the orientation string itself, written unchanged.
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "WristOrientation", cmbProbeHead_WristOrientation.SelectedValue.ToString(), fileName);

            // Each probe head radio is tested on its own, so the keys written follow whichever
            // radios are checked; if none is, neither IsMoveableHead nor PHType is written.
            if ((bool)radProbeHead_Fixed.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "False", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName);
            }
            if ((bool)radProbeHead_Manual.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "0", fileName);
            }
            if ((bool)radProbeHead_PH9.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "9", fileName);
            }
            if ((bool)radProbeHead_PH10.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "IsMoveableHead", "True", fileName);
                ReadWriteIniFile.IniFileHelper.WriteValue("ProbeHead", "PHType", "10", fileName);
            }

            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Xoffset", txtProbeHead_ProbeOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Yoffset", txtProbeHead_ProbeOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ProbeOffset", "Zoffset", txtProbeHead_ProbeOffsetZ.Text, fileName);

            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TouchSpeed", txtSystemParameters_TouchSpeed.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MaxMoveSpeed", txtSystemParameters_MaxMoveSpeed.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CMM_Number", txtSystemParameters_CMMNumber.Text, fileName);
            if ((bool)chkSystemParameters_CircularMoves.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "CircularMoves", "False", fileName);
            }
            if ((bool)chkSystemParameters_TemperatureProbes.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "True", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "TemperatureProbes", "False", fileName);
            }

            // Same pattern: only the checked machine type's number from 1 to 6 is written, and
            // with none checked MachineType is skipped.
            if ((bool)radMachineType_BR.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "1", fileName);
            }
            if ((bool)radMachineType_UF.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "2", fileName);
            }
            if ((bool)radMachineType_PX.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "3", fileName);
            }
            if ((bool)radMachineType_MX.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "4", fileName);
            }
            if ((bool)radMachineType_PY.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "5", fileName);
            }
            if ((bool)radMachineType_MY.IsChecked)
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("System Parameters", "MachineType", "6", fileName);
            }

            if ((bool)chkZeroOffset.IsChecked)
            {
                // Lowercase true and false here, unlike the capitalised values in the other
                // sections; readINIfile compares lowercased text either way.
                ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "automatic", "true", fileName);
            }
            else
            {
                ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "automatic", "false", fileName);
            }
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Xoffset", txtZeroOffsetX.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Yoffset", txtZeroOffsetY.Text, fileName);
            ReadWriteIniFile.IniFileHelper.WriteValue("ZeroOffset", "Zoffset", txtZeroOffsetZ.Text, fileName);

            // Shown after every write has been issued; the window then closes.
            MessageBox.Show("INI File Saved", "TALTANIX INI File Creator", MessageBoxButton.OK, MessageBoxImage.Information);
            Close();            
        }

        /// <summary>
        /// Recomputes which controls are enabled from the current radio and check box states, and
        /// can be called any number of times.
        /// </summary>
        private void setElementStates(object sender, RoutedEventArgs e)
        {
            // The address box is usable only with a GPIB controller, and ProtectedUC only with
            // UCxxx; if neither radio is checked, both are disabled.
            cmbGPIBAddress.IsEnabled = ((bool)radControllerGPIB.IsChecked);
            chkProtectedUC.IsEnabled = ((bool)radControllerUC.IsChecked);

            // Automatic zero offset disables the three manual offset boxes; their text is kept and
            // still saved.
            if ((bool)chkZeroOffset.IsChecked)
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

            // Fixed and Manual heads use no port settings, so the port radios and both boxes are
            // disabled. Otherwise, for PH9, PH10 or no head checked, the port radios are enabled
            // and each box follows its port: RS232 enables the baud rate and GPIB the address.
            // With neither port checked, both boxes stay disabled.
            if ((bool)radProbeHead_Fixed.IsChecked || (bool)radProbeHead_Manual.IsChecked)
            {
                radProbeHead_RS232.IsEnabled = false;
                radProbeHead_GPIB.IsEnabled = false;
                cmbProbeHead_BaudRate.IsEnabled = false;
                cmbProbeHead_GPIBAddress.IsEnabled = false;
            }
            else
            {
                radProbeHead_RS232.IsEnabled = true;
                radProbeHead_GPIB.IsEnabled = true;
                cmbProbeHead_BaudRate.IsEnabled = ((bool)radProbeHead_RS232.IsChecked);
                cmbProbeHead_GPIBAddress.IsEnabled = ((bool)radProbeHead_GPIB.IsChecked);

            }
        }
    }
}
