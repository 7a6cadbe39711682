using System;
using System.Windows;
using System.Windows.Input;

namespace ChildUI
{
    /// <summary>
    /// Picks the program linked to one profile. OK stores it in EEPROM.EEPROMAddress.Profile1Link–
    /// Profile3Link (slot 0–2): [0] the program path, [1] its process name (the file name without
    /// ".exe", which the page's link thread compares with the foreground process). The page then
    /// saves both to the registry. An empty path stores "" in both, which matches no process.
    /// </summary>
    public partial class P302Link : Window
    {
        string LinkPath;
        string ProfileName;
        byte Slot;

        public P302Link(string Path, string ProfileName, byte Slot)
        {
            InitializeComponent();
            LinkPath = Path == null ? "" : Path;
            this.ProfileName = ProfileName;
            this.Slot = Slot;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Lan.Language.SetText(Main.Children);
            TitleName.Content = ProfileName;
            PathText.Text = LinkPath;
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog Dialog = new Microsoft.Win32.OpenFileDialog();
            Dialog.Filter = "(*.exe)|*.exe";
            if (PathText.Text != "" && System.IO.File.Exists(PathText.Text)) Dialog.FileName = PathText.Text;
            if (Dialog.ShowDialog(this) == true) PathText.Text = Dialog.FileName;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            PathText.Text = "";
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            string[] Link = Slot == 0 ? EEPROM.EEPROMAddress.Profile1Link :
                Slot == 1 ? EEPROM.EEPROMAddress.Profile2Link : EEPROM.EEPROMAddress.Profile3Link;
            Link[0] = PathText.Text.Trim();
            Link[1] = Link[0] == "" ? "" : System.IO.Path.GetFileNameWithoutExtension(Link[0]);
            DialogResult = true;
        }

        private void Cancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
        }
    }
}
