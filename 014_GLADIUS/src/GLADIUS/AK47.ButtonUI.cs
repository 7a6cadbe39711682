namespace GLADIUS
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Microsoft.Win32;
    using System.Data.SqlClient;

    /// <summary>
    /// Interaction logic for AK47.xaml
    /// </summary>
    public partial class AK47 : Window
    {
        /// <summary>
        /// Shows the tab numbered ButtonX in its selected look and the other seven in their normal
        /// look. Every case restyles all eight tabs, so the result depends only on ButtonX and not
        /// on which tab was selected before. If a case left out a tab, that tab would keep whatever
        /// look an earlier call gave it, possibly still highlighted.
        /// </summary>
        private void ButtonUIUpdate(int ButtonX)
        {
            // Only the values 1 to 8 match a case. Any other value, including 0 or a negative
            // number, changes nothing, so all eight tabs keep whatever look they had before the
            // call.
            switch (ButtonX)
            {
                // Tab 1 selected: its block comes first here, followed by the normal look for tabs
                // 2 to 8. Each of the eight tabs is set exactly once in a case, so the order of
                // the blocks inside a case does not change the result.
                case 1:
                    // Selected look: the _M element takes the Sd image with Color3, the main
                    // element takes the Bd image with Color11, the underline element takes its
                    // numbered image with Color3, and the number text turns Color3. Image names
                    // ending in d are used only for the selected tab, and names ending in n only
                    // for the others.
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);                  
                    // These are absolute pack URIs to images built into the OBSALIX assembly under
                    // Resources. UriKind.Absolute requires the string to be a full URI with its
                    // scheme, and each file name has to match an image resource exactly.
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    // The underline image number is the tab number written with two digits. For
                    // example, tab 1 uses Down_line01_d.png, tab 3 uses Down_line03_d.png and tab
                    // 8 uses Down_line08_d.png. Only the selected tab is given an underline image;
                    // in the same call every other tab has its underline Background set to null.
                    MainPage.LabelSet.BackGround(B1P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line01_d.png", UriKind.Absolute), Color3);
                    // The number uses the same brush (Color3) as the _M element and the underline,
                    // so all three change colour together when the tab is selected.
                    B1_Num.Foreground = Color3;

                    // Normal look for an unselected tab: the Sn image with Color1, the Bn image
                    // with Color9, no underline, and the number in Color1. This block appears for
                    // seven tabs in each of the eight cases, which makes 7 × 8 = 56 copies. A
                    // change to the normal style has to be made in all 56 to stay the same across
                    // tabs.
                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);                  
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    // Setting the brush to null removes an underline left over from an earlier
                    // selection of this tab, so no underline is drawn under it.
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);                  
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);                  
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    // Adding a ninth tab needs a new case and also a normal-look block for that
                    // tab in each of these eight cases. Without the extra blocks, the new tab
                    // would stay highlighted after another tab is chosen.
                    break;
                // Tab 2 selected: only the B2 block uses the d images and Down_line02_d.png; the
                // other seven get the normal look.
                case 2:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B2P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line02_d.png", UriKind.Absolute), Color3);
                    B2_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 3 selected: only the B3 block uses the d images and Down_line03_d.png; the
                // other seven get the normal look.
                case 3:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B3P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line03_d.png", UriKind.Absolute), Color3);
                    B3_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 4 selected: only the B4 block uses the d images and Down_line04_d.png; the
                // other seven get the normal look.
                case 4:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B4P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line04_d.png", UriKind.Absolute), Color3);
                    B4_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 5 selected: only the B5 block uses the d images and Down_line05_d.png; the
                // other seven get the normal look.
                case 5:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B5P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line05_d.png", UriKind.Absolute), Color3);
                    B5_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 6 selected: only the B6 block uses the d images and Down_line06_d.png; the
                // other seven get the normal look.
                case 6:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B6P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line06_d.png", UriKind.Absolute), Color3);
                    B6_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 7 selected: only the B7 block uses the d images and Down_line07_d.png; the
                // other seven get the normal look.
                case 7:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B7P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line07_d.png", UriKind.Absolute), Color3);
                    B7_Num.Foreground = Color3;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B8P.Background = null;
                    B8_Num.Foreground = Color1;
                    break;
                // Tab 8 selected: only the B8 block uses the d images and Down_line08_d.png; the
                // other seven get the normal look.
                case 8:
                    MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B1P.Background = null;
                    B1_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B2P.Background = null;
                    B2_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B3P.Background = null;
                    B3_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B4P.Background = null;
                    B4_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B5, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B5P.Background = null;
                    B5_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B6, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B6P.Background = null;
                    B6_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                    MainPage.LabelSet.BackGround(B7, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                    B7P.Background = null;
                    B7_Num.Foreground = Color1;

                    MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sd.png", UriKind.Absolute), Color3);
                    MainPage.LabelSet.BackGround(B8, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bd.png", UriKind.Absolute), Color11);
                    MainPage.LabelSet.BackGround(B8P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line08_d.png", UriKind.Absolute), Color3);
                    B8_Num.Foreground = Color3;
                    break;
            }
        }
    }
}
